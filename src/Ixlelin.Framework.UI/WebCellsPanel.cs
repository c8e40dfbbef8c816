/*
 * Loads the rows of a stored query into an in-memory Wxf table and renders one page of them as an
 * HTML table followed by a pager. OnInit reads the posted page and live block, and AddXWhereClause
 * collects filters. Process builds and runs the query, computing each row's key string and the
 * page count. Render then writes the rows within the page bounds, so Process must run first
 * because Render reads the table and the clamped page it leaves. The page travels between requests
 * in VIEW_STATUS and in a hidden <Name>_PAGE input, which the script ZZPage sets before posting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;

using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The grid: the rows of a stored query (USQL_CODE), PageSize a page; a row click picks its record.
    /// </summary>
    public class WebCellsPanel
    {
        private string _ZZMUKI_EDITION = "";
        private string _Name = "";
        private string _UID_CODE = "";
        private string _USQL_CODE = "";
        private string _STATUS_CODE = "";
        private bool _IsRender = false;
        private string _DbName = "";
        private int _PageSize = 0;
        private bool _WxfLook_Up = false;
        private StreamContext _Trans;
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private string _ZZEventArgs = "";
        private string _Pointer_Value = "";
        private VContexts _VIEW_STATUS = new VContexts();
        /// <summary>
        /// Filters kept as {mode, columns, value} triples until Process hands them to the query in
        /// the order they were added; nothing here removes them.
        /// </summary>
        private List<string[]> _Clauses = new List<string[]>();
        /// <summary>
        /// The rows read by the last Process call; Render reads only this table.
        /// </summary>
        private Wxf _Wxf = new Wxf();
        /// <summary>
        /// Page count from the last Process call, 1 until then.
        /// </summary>
        private int _Pages = 1;
        /// <summary>
        /// The request's live block, set by OnInit and passed to the query builder in Process.
        /// </summary>
        private string _ZZLiveBlock = "";

        public string ZZMUKI_EDITION
        {
            get { return _ZZMUKI_EDITION; }
            set { _ZZMUKI_EDITION = value; }
        }
        // the grid's name: its table id and the posted <Name>_PAGE
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        // the stored query (ZZUSQL)
        public string USQL_CODE
        {
            get { return _USQL_CODE; }
            set { _USQL_CODE = value; }
        }
        // the view statuses in which a row click picks the record
        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }
        public bool IsRender
        {
            get { return _IsRender; }
            set { _IsRender = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        // rows a page
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
        public bool WxfLook_Up
        {
            get { return _WxfLook_Up; }
            set { _WxfLook_Up = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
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
        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }
        // the PK_DATA of the current record (its row is marked)
        public string Pointer_Value
        {
            get { return _Pointer_Value; }
            set { _Pointer_Value = value; }
        }
        // the grid's state: PAGE
        public VContexts VIEW_STATUS
        {
            get { return _VIEW_STATUS; }
            set { _VIEW_STATUS = value; }
        }

        // the page from the posted <Name>_PAGE; the request's live block, whose logon's rows are shown
        public void OnInit(HttpContext objHttpContext)
        {
            // A form value wins over the query string, and absence from both gives an empty
            // string.
            _ZZLiveBlock = objHttpContext.Request.Unvalidated.Form["ZZLiveBlock"] ?? objHttpContext.Request.Unvalidated.QueryString["ZZLiveBlock"] ?? "";
            string cPage = objHttpContext.Request.Unvalidated.Form[Name + "_PAGE"];
            // With no posted page, the PAGE kept in VIEW_STATUS stays as it was; Process clamps it
            // later.
            if (cPage != null)
            {
                VIEW_STATUS["PAGE"] = cPage;
            }
        }

        // a filter of the query (see ZZQLite.AddXWhereClause)
        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            // Takes effect only on the next Process call.
            _Clauses.Add(new string[] { cMode, cColumns, cValue });
        }

        // reads the query's rows (with their PK_DATA) and the page count
        public void Process()
        {
            // ZZSQLStatement turns the stored query into a ZZQLite builder, scoped by the screen's
            // UID_CODE and the live block.
            ZZSQLStatement objZZSQLStatement = new ZZSQLStatement();
            objZZSQLStatement.Trans = Trans;
            objZZSQLStatement.UID_CODE = UID_CODE;
            objZZSQLStatement.ZZLiveBlock = _ZZLiveBlock;
            objZZSQLStatement.Process(USQL_CODE);
            ZZQLite objZZQLite = objZZSQLStatement.oZZQLite;
            foreach (string[] objClause in _Clauses)
            {
                objZZQLite.AddXWhereClause(objClause[0], objClause[1], objClause[2]);
            }
            objZZQLite.Make();

            // which columns make the key
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = Trans;
            // A fresh table on each call, so repeated Process calls do not accumulate rows.
            _Wxf = new Wxf();
            _Wxf.XDeclareStart();
            // One flag per mapped column, in AttributeMappings order, telling whether that column
            // is part of its table's key.
            List<bool> objKeys = new List<bool>();
            foreach (AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
            {
                _Wxf.XDeclare(objAttributeMapping);
                // After getDefault for the mapping's table and column, PK_COLUMN_BIT is taken as
                // that column's key flag.
                objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                objKeys.Add(objZZCOLUMN.PK_COLUMN_BIT);
            }
            _Wxf.XDeclareFinal();

            // Rows are read through Trans, the same StreamContext used for the column metadata.
            QueryRows objQueryRows = new QueryRows(Trans);
            objQueryRows.CommandText = objZZQLite.SQLStatement;
            objQueryRows.Open();
            while (!objQueryRows.EOF)
            {
                string cPK_DATA = "";
                _Wxf.AddNew();
                // Result columns are read by position, so the query's select list must follow
                // AttributeMappings order.
                for (int i = 0; i < objKeys.Count; i++)
                {
                    AttributeMapping objAttributeMapping = objZZQLite.AttributeMappings[i];
                    object objValue = objQueryRows[i];
                    _Wxf[objAttributeMapping.Name] = objValue;
                    if (objKeys[i])
                    {
                        // Key parts are joined with "|", and each part, "COLUMN=value", goes
                        // through ZZGeneral.Base64Encoder first. For example, key columns ID=7 and
                        // LINE=2 give the encoding of "ID=7", a bar, then the encoding of
                        // "LINE=2". A row with no key columns gets an empty key.
                        if (cPK_DATA != "")
                        {
                            cPK_DATA += "|";
                        }
                        cPK_DATA += ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + objValue);
                    }
                }
                // This string is what Render compares with Pointer_Value and posts on a row click.
                _Wxf.PK_DATA = cPK_DATA;
                _Wxf.Update();
                objQueryRows.MoveNext();
            }
            objQueryRows.Close();

            // the page, kept within the pages
            _Pages = Math.Max(1, (_Wxf.Count + PageSize - 1) / PageSize);
            // The page count is a ceiling division: 23 rows at PageSize 10 give (23+9)/10 = 3
            // pages, and 0 rows still give 1 page. A PAGE of 5 is then lowered to 3, and 0 or
            // below is raised to 1.
            VIEW_STATUS["PAGE"] = Math.Min(Math.Max(VIEW_STATUS.getInteger("PAGE"), 1), _Pages).ToString();
        }

        internal void Render(HtmlTextWriter objWriter, string cViewStatus, ZZCaptions objCaptions)
        {
            // Row clicks and page links are live only when the view status is one of the codes in
            // STATUS_CODE.
            bool bPick = AComponent.InList(STATUS_CODE, cViewStatus);
            int iPage = VIEW_STATUS.getInteger("PAGE");
            // For example, page 3 at size 10 shows rows 20 to 29; a short last page shows fewer
            // rows, because iLast is capped at Count.
            int iFirst = (iPage - 1) * PageSize;
            int iLast = Math.Min(_Wxf.Count, iFirst + PageSize);

            objWriter.AddAttribute(HtmlTextWriterAttribute.Class, "ZZGrid");
            objWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Table);
            objWriter.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (AttributeMapping objColumn in _Wxf.Columns)
            {
                objWriter.RenderBeginTag(HtmlTextWriterTag.Th);
                // Header captions come from the screen's lbl_<column name> entries.
                objWriter.WriteEncodedText(objCaptions.Caption(UID_CODE, "lbl_" + objColumn.Name));
                objWriter.RenderEndTag();
            }
            objWriter.RenderEndTag();
            for (int iRow = iFirst; iRow < iLast; iRow++)
            {
                // Marks the current record's row; rows with an empty key also match an empty
                // Pointer_Value.
                if (_Wxf.PK(iRow) == Pointer_Value)
                {
                    objWriter.AddAttribute(HtmlTextWriterAttribute.Class, "ZZCurrent");
                }
                if (bPick)
                {
                    // The row's key is posted as the event options, with RETRIEVE;PICKUP in VIEW
                    // status.
                    objWriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "ZZPost('RETRIEVE;PICKUP','VIEW','" + _Wxf.PK(iRow) + "')", true);
                }
                objWriter.RenderBeginTag(HtmlTextWriterTag.Tr);
                foreach (AttributeMapping objColumn in _Wxf.Columns)
                {
                    objWriter.RenderBeginTag(HtmlTextWriterTag.Td);
                    // Values are written with the invariant culture, so numbers and dates do not
                    // follow the server's locale; a null value gives an empty cell.
                    objWriter.WriteEncodedText(Convert.ToString(_Wxf.Value(iRow, objColumn.Name), CultureInfo.InvariantCulture));
                    objWriter.RenderEndTag();
                }
                objWriter.RenderEndTag();
            }
            objWriter.RenderEndTag();

            // the pager and the posted page
            objWriter.AddAttribute(HtmlTextWriterAttribute.Class, "ZZPager");
            objWriter.RenderBeginTag(HtmlTextWriterTag.Div);
            for (int i = 1; i <= _Pages; i++)
            {
                // The current page is shown bold and inert. When picking is off, every other page
                // number is a plain span, so paging works only in the pick statuses.
                if (i == iPage || !bPick)
                {
                    objWriter.RenderBeginTag(i == iPage ? HtmlTextWriterTag.B : HtmlTextWriterTag.Span);
                }
                else
                {
                    objWriter.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                    // ZZPage stores the number in the hidden <Name>_PAGE input and posts
                    // RETRIEVE;, and the next request's OnInit reads that value.
                    objWriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "ZZPage('" + Name + "'," + i + ");return false;", true);
                    objWriter.RenderBeginTag(HtmlTextWriterTag.A);
                }
                objWriter.Write(i);
                objWriter.RenderEndTag();
                objWriter.Write(" ");
            }
            // Carries the shown page back, so it survives a post made from the toolbar or from a
            // row click.
            objWriter.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            objWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name + "_PAGE");
            objWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name + "_PAGE");
            objWriter.AddAttribute(HtmlTextWriterAttribute.Value, iPage.ToString());
            objWriter.RenderBeginTag(HtmlTextWriterTag.Input);
            objWriter.RenderEndTag();
            objWriter.RenderEndTag();
        }
    }
}
