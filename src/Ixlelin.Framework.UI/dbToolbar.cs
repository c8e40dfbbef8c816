/*
 * Builds a screen's toolbar by handing the work to ZZBTNS with the button class fixed to BASIC.
 * Process copies the button set codes, screen code, transaction and data status into a new ZZBTNS
 * and runs it. It then gives the resulting buttons, each already marked ENABLED, to the WebBTNS
 * exposed as XWebBTNS.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The screen's toolbar: the BASIC buttons of the button sets BTNS_CODE.
    /// </summary>
    public class dbToolbar
    {
        private string _BTNS_CODE = "";
        private string _UID_CODE = "";
        private StreamContext _Trans;
        private string _DATA_STATUS_CODE = "";
        private WebBTNS _XWebBTNS = new WebBTNS();

        public string BTNS_CODE
        {
            get { return _BTNS_CODE; }
            set { _BTNS_CODE = value; }
        }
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
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        public WebBTNS XWebBTNS
        {
            get { return _XWebBTNS; }
        }

        public void Process()
        {
            ZZBTNS objZZBTNS = new ZZBTNS();
            objZZBTNS.BTNS_CODE = BTNS_CODE;
            objZZBTNS.UID_CODE = UID_CODE;
            objZZBTNS.BTN_CLASS_CODE = "BASIC";
            objZZBTNS.Trans = Trans;
            objZZBTNS.DATA_STATUS_CODE = DATA_STATUS_CODE;
            objZZBTNS.Process();
            // ZZBTNS leaves its list null when no button matches. In that case the WebBTNS keeps
            // whatever BTNS it already had.
            if (objZZBTNS.BTNS != null)
            {
                _XWebBTNS.BTNS = objZZBTNS.BTNS;
            }
        }
    }
}
