using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A yes/no field: Text "Y" when checked.
    /// </summary>
    public class WebCheckBox : AComponent
    {
        internal override void RenderInput(HtmlTextWriter objWriter, bool bEditable, StreamContext objTrans)
        {
            // The hidden input carries name, id and Text. The checkbox itself gets no name here,
            // so only the hidden value posts.
            if (!bEditable)
            {
                // a check box cannot be read-only: the value is posted by a hidden input
                RenderHidden(objWriter);
                // Added after RenderHidden has rendered its own tag, so this attribute lands on
                // the checkbox.
                objWriter.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            }
            else
            {
                AddAttributes(objWriter, bEditable);
            }
            objWriter.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            // A checked box posts "Y", which is also what Text must equal to show as checked.
            objWriter.AddAttribute(HtmlTextWriterAttribute.Value, "Y");
            if (Text == "Y")
            {
                objWriter.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            }
            objWriter.RenderBeginTag(HtmlTextWriterTag.Input);
            objWriter.RenderEndTag();
        }
    }
}
