using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The screen's option lists (the view only sets it up).
    /// </summary>
    public class XOption
    {
        /// <summary>
        /// Holds only UID_CODE and Trans; this class has no method that reads them.
        /// </summary>
        private string _UID_CODE = "";
        private StreamContext _Trans;

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
    }
}
