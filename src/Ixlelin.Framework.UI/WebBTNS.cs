/*
 * Renders the toolbar as a div holding one button for each VContexts in BTNS, reading each entry's
 * ENABLED, VIEW_STATUS_CODE, EVENT_ARGS, EVENT_STATUS and LABEL_ID values. A click calls the page
 * script ZZPost with the button's event arguments, its status and empty options, so the Window's
 * form is submitted carrying them.
 */
using System.Collections.Generic;
using System.Web.UI;

using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// Toolbar buttons: each posts its EVENT_ARGS with EVENT_STATUS; disabled unless ENABLED and the view
    /// status is one of its VIEW_STATUS_CODE.
    /// </summary>
    public class WebBTNS
    {
        private List<VContexts> _BTNS = new List<VContexts>();

        public List<VContexts> BTNS
        {
            get { return _BTNS; }
            set { _BTNS = value; }
        }

        internal void Render(HtmlTextWriter objWriter, string cViewStatus, ZZCaptions objCaptions)
        {
            objWriter.AddAttribute(HtmlTextWriterAttribute.Class, "ZZToolbar");
            objWriter.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (VContexts objButton in BTNS)
            {
                // Enabled only when ENABLED is exactly "Y" and the view status is one of the
                // comma-separated codes. For example, codes "VIEW,EDIT" with status "EDIT" enable
                // the button, and status "NEW" disables it.
                bool bEnabled = objButton.getValue("ENABLED") == "Y"
                    && AComponent.InList(objButton.getValue("VIEW_STATUS_CODE"), cViewStatus);
                objWriter.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                objWriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "ZZPost('" + objButton.getValue("EVENT_ARGS")
                    + "','" + objButton.getValue("EVENT_STATUS") + "','')", true);
                if (!bEnabled)
                {
                    objWriter.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                }
                objWriter.RenderBeginTag(HtmlTextWriterTag.Button);
                objWriter.WriteEncodedText(objCaptions.Caption(objButton.getValue("LABEL_ID")));
                objWriter.RenderEndTag();
            }
            objWriter.RenderEndTag();
        }
    }
}
