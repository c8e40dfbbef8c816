using System;
using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// A field of the form: what the view sets on it, and how its input is rendered (a text box by default).
    /// </summary>
    public abstract class AComponent
    {
        /// <summary>
        /// The string fields start as "", not null, so the renderers' checks against "" and "Y"
        /// hold before any setter runs.
        /// </summary>
        private string _Name = "";
        private string _Text = "";
        private string _Caption = "";
        private string _STATUS_CODE = "";
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private int _Length = 0;
        private int _Height = 0;
        private int _Decimal_Point = 0;
        private bool _Compulsory = false;
        /// <summary>
        /// A field spans one column and one row unless COLSPAN or ROWSPAN are set.
        /// </summary>
        private int _COLSPAN = 1;
        private int _ROWSPAN = 1;
        private int _Index = 0;
        private bool _NEW_LINE = false;
        private bool _NEW_CELL = true;
        private bool _LINE_REVEAL = false;
        private string _OnBlurEvents = "";
        private string _UGET_CODE = "";
        private WebBrowser _Browser;

        // the posted name (and the element's id)
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }
        // the view statuses (comma-separated) in which the field is editable; HIDDEN: a hidden input
        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }
        public string VIEW_STATUS_CODE
        {
            get { return _VIEW_STATUS_CODE; }
            set { _VIEW_STATUS_CODE = value; }
        }
        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }
        // maxlength when > 0
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        public int Decimal_Point
        {
            get { return _Decimal_Point; }
            set { _Decimal_Point = value; }
        }
        // marked as required (the server checks it)
        public bool Compulsory
        {
            get { return _Compulsory; }
            set { _Compulsory = value; }
        }
        public int COLSPAN
        {
            get { return _COLSPAN; }
            set { _COLSPAN = value; }
        }
        public int ROWSPAN
        {
            get { return _ROWSPAN; }
            set { _ROWSPAN = value; }
        }
        // the order of the fields in the form
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
        // starts a new row of the form
        public bool NEW_LINE
        {
            get { return _NEW_LINE; }
            set { _NEW_LINE = value; }
        }
        public bool NEW_CELL
        {
            get { return _NEW_CELL; }
            set { _NEW_CELL = value; }
        }
        public bool LINE_REVEAL
        {
            get { return _LINE_REVEAL; }
            set { _LINE_REVEAL = value; }
        }
        // the onblur script, only when editable
        public string OnBlurEvents
        {
            get { return _OnBlurEvents; }
            set { _OnBlurEvents = value; }
        }
        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }
        // the codes offered to pick from
        public WebBrowser Browser
        {
            get { return _Browser; }
            set { _Browser = value; }
        }

        // ====================================================================================
        // Rendering

        // STATUS_CODE HIDDEN: a hidden input
        internal bool IsHidden
        {
            // Exact, case-sensitive match: "hidden" or " HIDDEN" render as normal fields.
            get { return STATUS_CODE == "HIDDEN"; }
        }

        /// <summary>
        /// Name fills both name and id, so the value posts under Name. The value is
        /// attribute-encoded, so quotes or "&lt;" in Text stay inside the attribute.
        /// </summary>
        internal void RenderHidden(HtmlTextWriter objWriter)
        {
            objWriter.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            objWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Value, Text, true);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Input);
            objWriter.RenderEndTag();
        }

        // a text box; read-only (still posted) when not editable; with the browser's codes
        internal virtual void RenderInput(HtmlTextWriter objWriter, bool bEditable, StreamContext objTrans)
        {
            objWriter.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            AddAttributes(objWriter, bEditable);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Value, Text, true);
            if (Browser != null)
            {
                // Must equal the datalist id that WebBrowser.Render builds from the same Name;
                // e.g. Name "CUST" gives list and id "CUST_list".
                objWriter.AddAttribute("list", Name + "_list");
            }
            objWriter.RenderBeginTag(HtmlTextWriterTag.Input);
            objWriter.RenderEndTag();
            if (Browser != null)
            {
                // Rendered only after the input is closed, so the datalist's queued id lands on
                // the datalist and not on the input.
                Browser.Render(objWriter, Name, objTrans);
            }
        }

        // name, id, maxlength, readonly or onblur
        protected void AddAttributes(HtmlTextWriter objWriter, bool bEditable)
        {
            objWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name);
            // Zero or a negative Length leaves maxlength off, with no limit in the browser.
            if (Length > 0)
            {
                objWriter.AddAttribute(HtmlTextWriterAttribute.Maxlength, Length.ToString());
            }
            // Readonly, not disabled, because a readonly input is still posted and a disabled one
            // is not. The onblur script is added only to an editable field.
            if (!bEditable)
            {
                objWriter.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            }
            else if (OnBlurEvents != "")
            {
                objWriter.AddAttribute("onblur", OnBlurEvents, true);
            }
        }

        // cValue is one of the comma-separated codes of cList
        internal static bool InList(string cList, string cValue)
        {
            // Each comma-separated piece is compared exactly, with no trimming: "VIEW, EDIT" holds
            // " EDIT" but not "EDIT". An empty cList splits to one empty piece, so it matches only
            // an empty value.
            return Array.IndexOf(cList.Split(','), cValue) >= 0;
        }
    }
}
