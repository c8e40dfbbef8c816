/*
 * Holds an ordered list of value–caption pairs and renders them as a select, marking the entry
 * that matches Text as selected. When STATUS_CODE is HIDDEN it renders a single hidden input
 * instead. WebLookup renders it as its column chooser.
 */
using System.Collections.Generic;
using System.Web.UI;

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
            _Items.Add(new KeyValuePair<string, string>(cValue, cCaption));
        }

        // hidden: Text, or the first value when Text is empty; else a select
        internal void Render(HtmlTextWriter objWriter)
        {
            if (IsHidden)
            {
                // With Text empty, the first pair's value is stored into Text and posted, so at
                // least one item must have been added; for example, items A and B give A.
                if (Text == "")
                {
                    Text = _Items[0].Key;
                }
                RenderHidden(objWriter);
                return;
            }
            objWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Select);
            foreach (KeyValuePair<string, string> objItem in _Items)
            {
                objWriter.AddAttribute(HtmlTextWriterAttribute.Value, objItem.Key, true);
                // With no match, no option is marked, and the browser shows the first.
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
