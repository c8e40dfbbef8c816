using System.Collections.Generic;
using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A drop-down of values and captions (the lookup's column); HIDDEN: a hidden input.
    /// </summary>
    public class WebOption : AComponent
    {
        private List<KeyValuePair<string, string>> _Items = new List<KeyValuePair<string, string>>();

        public void Add(string cValue, string cCaption)
        {
            _Items.Add(new KeyValuePair<string, string>(cValue ?? "", cCaption ?? ""));
        }

        // hidden: Text, or the first value when Text is empty
        internal override void RenderHidden(HtmlTextWriter objWriter)
        {
            string cText = Text;
            if (cText == "" && _Items.Count > 0)
            {
                cText = _Items[0].Key;
            }
            objWriter.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            objWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Value, cText, true);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Input);
            objWriter.RenderEndTag();
        }

        // a select; not editable: disabled, its value posted by a hidden input
        internal override void RenderInput(HtmlTextWriter objWriter, bool bEditable, StreamContext objTrans)
        {
            if (bEditable)
            {
                objWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
                objWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name);
            }
            else
            {
                RenderHidden(objWriter);
                objWriter.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            }
            objWriter.RenderBeginTag(HtmlTextWriterTag.Select);
            foreach (KeyValuePair<string, string> objItem in _Items)
            {
                objWriter.AddAttribute(HtmlTextWriterAttribute.Value, objItem.Key, true);
                if (objItem.Key == Text)
                {
                    objWriter.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                }
                objWriter.RenderBeginTag(HtmlTextWriterTag.Option);
                objWriter.WriteEncodedText(objItem.Value);
                objWriter.RenderEndTag();
            }
            objWriter.RenderEndTag();
        }
    }
}
