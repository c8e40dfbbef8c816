/*
 * Renders a date field as an HTML date input with Text as its value, sharing the base name, id,
 * maxlength and readonly-or-onblur attributes, and an optional tooltip.
 */
using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A date field: input type=date, value yyyy-MM-dd.
    /// </summary>
    public class WebDateBox : AComponent
    {
        private string _Title = "";

        // the field's tooltip
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        internal override void RenderInput(HtmlTextWriter objWriter, bool bEditable, StreamContext objTrans)
        {
            objWriter.AddAttribute(HtmlTextWriterAttribute.Type, "date");
            AddAttributes(objWriter, bEditable);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Value, Text, true);
            // Written only when Title is non-empty, and encoded since it may hold quotes.
            if (Title != "")
            {
                objWriter.AddAttribute(HtmlTextWriterAttribute.Title, Title, true);
            }
            objWriter.RenderBeginTag(HtmlTextWriterTag.Input);
            objWriter.RenderEndTag();
        }
    }
}
