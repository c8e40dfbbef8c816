using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The base of business logic: the transaction, the live block and the logon it works for.
    /// </summary>
    public class BLogic
    {
        /// <summary>
        /// Trans starts null. Callers must set it before any subclass method that reads the
        /// database, or those calls throw.
        /// </summary>
        private StreamContext _Trans;
        private string _ZZLiveBlock = "";
        private string _ZZLOGON_ID = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }
    }
}
