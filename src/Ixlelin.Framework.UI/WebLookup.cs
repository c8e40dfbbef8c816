/*
 * Renders the quick lookup bar: the column chooser from XWebOption, a text box posted as
 * Txt_Quick_Lookup, and a find button that posts RETRIEVE;LOOKUP in VIEW status. Window.OnInit
 * fills Text and the chooser's Text from the post before Window.Render calls Render. XWebOption
 * must be set by then. UGET_CODE, Trans and DbName are only stored here.
 */
using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The quick lookup: the column (XWebOption), the text to find, and a find button (VIEW only).
    /// </summary>
    public class WebLookup
    {
        private string _UGET_CODE = "";
        private StreamContext _Trans;
        private string _DbName = "";
        private string _Text = "";
        private WebOption _XWebOption;

        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        // the posted name of the text box
        public string Name
        {
            // A fixed name, so the lookup text always posts under the key that Window.OnInit
            // reads.
            get { return "Txt_Quick_Lookup"; }
        }
        // the text to find
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        // the column to search
        public WebOption XWebOption
        {
            get { return _XWebOption; }
            set { _XWebOption = value; }
        }

        internal void Render(HtmlTextWriter objWriter, string cViewStatus, string cFindCaption)
        {
            // Outside VIEW the text box is read-only but still posted, and the button is disabled,
            // so a search can start only from VIEW. The column chooser stays active in every
            // status.
            bool bView = cViewStatus == "VIEW";
            objWriter.AddAttribute(HtmlTextWriterAttribute.Class, "ZZLookup");
            objWriter.RenderBeginTag(HtmlTextWriterTag.Div);
            XWebOption.Render(objWriter);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            objWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Value, Text, true);
            if (!bView)
            {
                objWriter.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            }
            objWriter.RenderBeginTag(HtmlTextWriterTag.Input);
            objWriter.RenderEndTag();
            objWriter.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            objWriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "ZZPost('RETRIEVE;LOOKUP','VIEW','')");
            if (!bView)
            {
                objWriter.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            }
            objWriter.RenderBeginTag(HtmlTextWriterTag.Button);
            // The caption is the screen's lbl_Find entry, passed in by Window.
            objWriter.WriteEncodedText(cFindCaption);
            objWriter.RenderEndTag();
            objWriter.RenderEndTag();
        }
    }
}
