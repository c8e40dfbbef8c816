using System;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// A business error shown on the page: the field (Name), the message code (Logistic) and a reference (Refx).
    /// </summary>
    public class LogisticException : Exception
    {
        private string _Name;
        private string _Logistic;
        private string _Refx;

        /// <summary>
        /// Message is the message code itself. Name and Refx are not part of it.
        /// </summary>
        public LogisticException(string cName, string cLogistic, string cRefx) : base(cLogistic)
        {
            _Name = cName;
            _Logistic = cLogistic;
            _Refx = cRefx;
        }

        public string Name
        {
            get { return _Name; }
        }
        public string Logistic
        {
            get { return _Logistic; }
        }
        public string Refx
        {
            get { return _Refx; }
        }
    }
}
