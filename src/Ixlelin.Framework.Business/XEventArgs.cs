using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// An event handed to the business logic: its code, action, status, sender, row limit and data.
    /// </summary>
    public class XEventArgs
    {
        private string _UDEF_CODE = "";
        private string _Events = "";
        private string _STATUS_CODE = "";
        private string _Sender = "";
        /// <summary>
        /// Defaults to 1, so an event that never sets Top asks for a single row.
        /// </summary>
        private int _Top = 1;
        /// <summary>
        /// Starts as an empty VContexts, so readers need no null check unless a caller assigns
        /// null.
        /// </summary>
        private VContexts _Data = new VContexts();

        public string UDEF_CODE
        {
            get { return _UDEF_CODE; }
            set { _UDEF_CODE = value; }
        }
        public string Events
        {
            get { return _Events; }
            set { _Events = value; }
        }
        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }
        public string Sender
        {
            get { return _Sender; }
            set { _Sender = value; }
        }
        // rows to read; the browse reads one order
        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }
        public VContexts Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
    }
}
