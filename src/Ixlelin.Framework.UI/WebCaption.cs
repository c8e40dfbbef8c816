using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A read-only text: a label showing its Text (not posted).
    /// </summary>
    public class WebCaption : AComponent
    {
        /// <summary>
        /// A span with an id but no name, so nothing is posted and Window.OnInit never overwrites
        /// Text. bEditable has no effect here.
        /// </summary>
        internal override void RenderInput(HtmlTextWriter objWriter, bool bEditable, StreamContext objTrans)
        {
            objWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Span);
            objWriter.WriteEncodedText(Text);
            objWriter.RenderEndTag();
        }
    }
}
