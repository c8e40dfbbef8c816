using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A hidden field.
    /// </summary>
    public class WebHideBox : AComponent
    {
        internal override bool IsHidden
        {
            get { return true; }
        }

        internal override void RenderInput(HtmlTextWriter objWriter, bool bEditable, StreamContext objTrans)
        {
            RenderHidden(objWriter);
        }
    }
}
