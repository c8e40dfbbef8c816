/*
 * Renders a multi-line field as a textarea with the shared attributes, writing its Text encoded as
 * the element's content rather than as a value attribute.
 */
using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A multi-line text field (textarea).
    /// </summary>
    public class WebMemoBox : AComponent
    {
        internal override void RenderInput(HtmlTextWriter objWriter, bool bEditable, StreamContext objTrans)
        {
            AddAttributes(objWriter, bEditable);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Textarea);
            objWriter.WriteEncodedText(Text);
            objWriter.RenderEndTag();
        }
    }
}
