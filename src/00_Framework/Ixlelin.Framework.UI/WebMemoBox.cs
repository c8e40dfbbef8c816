using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A multi-line text field (textarea, Height rows).
    /// </summary>
    public class WebMemoBox : AComponent
    {
        internal override void RenderInput(HtmlTextWriter objWriter, bool bEditable, StreamContext objTrans)
        {
            AddAttributes(objWriter, bEditable);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Rows, (Height > 0 ? Height : 3).ToString());
            objWriter.RenderBeginTag(HtmlTextWriterTag.Textarea);
            objWriter.WriteEncodedText(Text);
            objWriter.RenderEndTag();
        }
    }
}
