/*
 * Holds a screen's UID_CODE and transaction, and on Create makes a new, empty WebPanels set.
 * Panels is null until Create is called, and each call replaces the previous set.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// Creates the screen's panel set.
    /// </summary>
    public class dbTab
    {
        private string _UID_CODE = "";
        private StreamContext _Trans;
        private WebPanels _Panels;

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
        public WebPanels Panels
        {
            get { return _Panels; }
        }

        public void Create()
        {
            _Panels = new WebPanels();
        }
    }
}
