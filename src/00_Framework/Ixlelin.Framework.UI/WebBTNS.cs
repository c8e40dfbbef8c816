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
            set { _BTNS = value ?? new List<VContexts>(); }
        }

        internal void Render(HtmlTextWriter objWriter, string cViewStatus, string cUID, ZZCaptions objCaptions)
        {
            objWriter.AddAttribute(HtmlTextWriterAttribute.Class, "ZZToolbar");
            objWriter.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (VContexts objButton in BTNS)
            {
                bool bEnabled = objButton.getValue("ENABLED") == "Y"
                    && AComponent.InList(objButton.getValue("VIEW_STATUS_CODE"), AComponent.ViewStatus(cViewStatus));
                objWriter.AddAttribute(HtmlTextWriterAttribute.Type, "button");
                objWriter.AddAttribute(HtmlTextWriterAttribute.Id, "Btn_" + objButton.getValue("BTN_CODE"));
                objWriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "ZZPost('" + AComponent.JsText(objButton.getValue("EVENT_ARGS"))
                    + "','" + AComponent.JsText(objButton.getValue("EVENT_STATUS")) + "','')", true);
                if (!bEnabled)
                {
                    objWriter.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                }
                objWriter.RenderBeginTag(HtmlTextWriterTag.Button);
                objWriter.WriteEncodedText(objCaptions.Caption(cUID, objButton.getValue("LABEL_ID")));
                objWriter.RenderEndTag();
            }
            objWriter.RenderEndTag();
        }
    }
}
