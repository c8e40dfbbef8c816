/*
 * Builds the whole HTML page for one screen from its registered parts: state fields, panels,
 * toolbar, quick lookup, form fields, message list and grid. OnInit copies posted values into the
 * form's components, the lookup and its column chooser, and restores the panel state. Render then
 * writes the page, with one form that posts back to <UID_CODE>.ashx. All five Add methods must be
 * called before Render, which uses every registered part directly; WindowsStatus and Exceptions
 * must be set as well.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The page: takes the posted values into its controls, and renders one form with the state fields,
    /// the toolbar, the lookup, the fields, the messages and the grid.
    /// </summary>
    public class Window
    {
        /// <summary>
        /// Inline stylesheet whose class names match what the controls write, for example ZZGrid
        /// and ZZCurrent from the grid, ZZErrors from the message list and ZZBad from RefreshData.
        /// </summary>
        private const string CSS =
            "body{font-family:sans-serif;font-size:13px}"
            + "table.ZZForm th,table.ZZAuth th{text-align:right;font-weight:normal;padding-left:8px}"
            + "input[readonly],textarea[readonly]{background:#eee}.ZZMust{color:#c00}"
            + ".ZZBad{border:1px solid #c00;background:#fee}.ZZErrors{color:#c00}"
            + "table.ZZGrid{border-collapse:collapse;margin-top:8px}table.ZZGrid td,table.ZZGrid th{border:1px solid #ccc;padding:2px 6px}"
            + "table.ZZGrid tr[onclick]{cursor:pointer}tr.ZZCurrent{background:#ffd}";

        /// <summary>
        /// ZZPost fills the three event fields, which RenderStatus writes empty, and submits the
        /// form. ZZPage sets a grid's &lt;name&gt;_PAGE before posting RETRIEVE;. RefreshData marks
        /// a field ZZBad, with the ZZDataNotFd tooltip, when its non-empty value is not among the
        /// options of its &lt;field&gt;_list datalist.
        /// </summary>
        private const string SCRIPT =
            "function ZZPost(cArgs,cStatus,cOpts){var f=document.forms['ZZForm'];"
            + "f.elements['ZZEventArgs'].value=cArgs;f.elements['ZZEventStatus'].value=cStatus;"
            + "f.elements['ZZEventOpts'].value=cOpts;f.submit();}\n"
            + "function ZZPage(cName,iPage){document.forms['ZZForm'].elements[cName+'_PAGE'].value=iPage;ZZPost('RETRIEVE;','VIEW','');}\n"
            + "function RefreshData(cUget,cMode,cField){var f=document.getElementById(cField);"
            + "var l=document.getElementById(cField+'_list');var ok=f.value=='';"
            + "for(var i=0;!ok&&i<l.options.length;i++){ok=l.options[i].value==f.value;}"
            + "f.classList.toggle('ZZBad',!ok);f.title=ok?'':ZZDataNotFd;}\n";

        private WebPanels _Panels;
        private WebLookup _WebLookup;
        private XForm _XForm;
        private WebCellsPanel _WxfPanel;
        private WebBTNS _WebBTNS;
        private StreamContext _Trans;
        private string _DbName = "";
        private string _ZZLiveBlock = "";
        private string _LOGON_LANG = "";
        private string _UID_CODE = "";
        private string _Template = "";
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private XStatus _WindowsStatus;
        private List<LogisticException> _Exceptions;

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
        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        public string LOGON_LANG
        {
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }
        // the screen: its caption lbl_<UID_CODE>, the form posts to <UID_CODE>.ashx
        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public string Template
        {
            get { return _Template; }
            set { _Template = value; }
        }
        // the view status ("" counts as VIEW)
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
        // the state fields written back as hidden inputs
        public XStatus WindowsStatus
        {
            get { return _WindowsStatus; }
            set { _WindowsStatus = value; }
        }
        // the messages shown on the page
        public List<LogisticException> Exceptions
        {
            get { return _Exceptions; }
            set { _Exceptions = value; }
        }

        public void AddPanels(WebPanels objPanels)
        {
            _Panels = objPanels;
        }
        public void AddLookUp(WebLookup objWebLookup)
        {
            _WebLookup = objWebLookup;
        }
        public void AddWebForm(XForm objXForm)
        {
            _XForm = objXForm;
        }
        public void AddWxfPanel(WebCellsPanel objWxfPanel)
        {
            _WxfPanel = objWxfPanel;
        }
        public void AddToolBar(WebBTNS objWebBTNS)
        {
            _WebBTNS = objWebBTNS;
        }

        // the posted values into the registered controls
        public void OnInit(HttpContext objHttpContext)
        {
            // unvalidated: free text may hold "<"; the page encodes every value it writes
            NameValueCollection objForm = objHttpContext.Request.Unvalidated.Form;
            // Only fields present in the post are overwritten; absent names, such as disabled
            // inputs, leave Text as it was.
            foreach (AComponent objComponent in _XForm.Objects)
            {
                if (objForm[objComponent.Name] != null)
                {
                    objComponent.Text = objForm[objComponent.Name];
                }
            }
            // The lookup's text box and its column select post under their own names:
            // Txt_Quick_Lookup and the option's Name.
            if (objForm[_WebLookup.Name] != null)
            {
                _WebLookup.Text = objForm[_WebLookup.Name];
            }
            if (objForm[_WebLookup.XWebOption.Name] != null)
            {
                _WebLookup.XWebOption.Text = objForm[_WebLookup.XWebOption.Name];
            }
            // Replaces the whole panel state with the posted ZZPanels text, which RenderStatus
            // wrote on the previous page.
            if (objForm["ZZPanels"] != null)
            {
                _Panels.Parse(objForm["ZZPanels"]);
            }
        }

        public void Render(HtmlTextWriter objWriter)
        {
            // An empty status counts as VIEW, so the controls that check for "VIEW" or test status
            // lists see VIEW.
            string cViewStatus = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
            ZZCaptions objCaptions = new ZZCaptions();
            objCaptions.DbName = DbName;
            // Captions are loaded once per render and shared by the title, toolbar, lookup,
            // messages and grid.
            objCaptions.LoadCaption();

            objWriter.WriteLine("<!DOCTYPE html>");
            objWriter.RenderBeginTag(HtmlTextWriterTag.Html);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Head);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Title);
            objWriter.WriteEncodedText(objCaptions.Caption(UID_CODE, "lbl_" + UID_CODE));
            objWriter.RenderEndTag();
            objWriter.RenderBeginTag(HtmlTextWriterTag.Style);
            objWriter.Write(CSS);
            objWriter.RenderEndTag();
            // The not-found caption is written as a JavaScript string literal, escaping
            // backslashes first and single quotes second, so It's becomes It\'s. Escaping the
            // quotes first would double the backslash just added.
            objWriter.RenderBeginTag(HtmlTextWriterTag.Script);
            // RefreshData's message
            objWriter.Write("var ZZDataNotFd='" + objCaptions.Caption("DataNotFd").Replace("\\", "\\\\").Replace("'", "\\'") + "';\n" + SCRIPT);
            objWriter.RenderEndTag();
            objWriter.RenderEndTag();

            objWriter.RenderBeginTag(HtmlTextWriterTag.Body);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Id, "ZZForm");
            objWriter.AddAttribute(HtmlTextWriterAttribute.Name, "ZZForm");
            objWriter.AddAttribute("method", "post");
            // Posts back to the screen's own handler; for example, UID_CODE ORDER gives
            // ORDER.ashx.
            objWriter.AddAttribute("action", UID_CODE + ".ashx", true);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Form);
            // Parts are written in this order inside the form: state fields, toolbar, lookup, form
            // fields, messages, then the grid, which appears only when IsRender is set.
            RenderStatus(objWriter);
            _WebBTNS.Render(objWriter, cViewStatus, objCaptions);
            _WebLookup.Render(objWriter, cViewStatus, objCaptions.Caption(UID_CODE, "lbl_Find"));
            _XForm.Render(objWriter, cViewStatus, Trans);
            RenderExceptions(objWriter, objCaptions);
            if (_WxfPanel.IsRender)
            {
                _WxfPanel.Render(objWriter, cViewStatus, objCaptions);
            }
            objWriter.RenderEndTag();
            objWriter.RenderEndTag();
            objWriter.RenderEndTag();
        }

        // every state field as a hidden input (the event fields empty, IsPostBack 1), and the panels
        private void RenderStatus(HtmlTextWriter objWriter)
        {
            // Each state entry is echoed as a hidden input, so the next post returns it. The event
            // fields are cleared so they carry only what ZZPost sets on the next click, and
            // IsPostBack is forced to 1.
            foreach (string cKey in WindowsStatus.Keys)
            {
                string cValue = WindowsStatus[cKey];
                if (cKey == "ZZEventArgs" || cKey == "ZZEventStatus" || cKey == "ZZEventOpts")
                {
                    cValue = "";
                }
                else if (cKey == "IsPostBack")
                {
                    cValue = "1";
                }
                RenderHidden(objWriter, cKey, cValue);
            }
            // Panels go last, serialized into the single ZZPanels field that OnInit parses back.
            RenderHidden(objWriter, "ZZPanels", _Panels.Serialize());
        }

        private void RenderHidden(HtmlTextWriter objWriter, string cName, string cValue)
        {
            objWriter.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            // Name, id and value are all encoded, since state keys and values may hold any text.
            objWriter.AddAttribute(HtmlTextWriterAttribute.Name, cName, true);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Id, cName, true);
            objWriter.AddAttribute(HtmlTextWriterAttribute.Value, cValue, true);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Input);
            objWriter.RenderEndTag();
        }

        // one line each: the field's caption, the message's caption, the reference
        private void RenderExceptions(HtmlTextWriter objWriter, ZZCaptions objCaptions)
        {
            // With no messages, nothing is written, not even an empty list; Exceptions must not be
            // null.
            if (Exceptions.Count == 0)
            {
                return;
            }
            objWriter.AddAttribute(HtmlTextWriterAttribute.Class, "ZZErrors");
            objWriter.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (LogisticException objException in Exceptions)
            {
                // For example, field QTY with message code MustNum and reference 5 gives the
                // caption of lbl_QTY, " : ", the caption of MustNum, then " (5)". The reference is
                // left out when it is empty or equals the message code.
                string cLine = objCaptions.Caption(UID_CODE, "lbl_" + objException.Name) + " : "
                    + objCaptions.Caption(objException.Logistic);
                if (objException.Refx != "" && objException.Refx != objException.Logistic)
                {
                    cLine += " (" + objException.Refx + ")";
                }
                objWriter.RenderBeginTag(HtmlTextWriterTag.Li);
                objWriter.WriteEncodedText(cLine);
                objWriter.RenderEndTag();
            }
            objWriter.RenderEndTag();
        }
    }
}
