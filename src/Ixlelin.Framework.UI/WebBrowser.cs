/*
 * Writes an HTML datalist of the distinct values of one table column, read through the
 * StreamContext passed in. A text box linked to it by its list attribute then offers those values
 * as suggestions. AComponent.RenderInput calls Render right after the input and passes the field's
 * name, so the list's id matches that list attribute.
 */
using System.Collections.Generic;
using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The codes a field offers to pick from: the distinct values of ACTIVE_FIELD ("TABLE.COLUMN") as a datalist.
    /// </summary>
    public class WebBrowser
    {
        private string _UGET_CODE = "";
        private string _Data_Viewer = "";
        private string _ACTIVE_FIELD = "";

        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }
        public string Data_Viewer
        {
            get { return _Data_Viewer; }
            set { _Data_Viewer = value; }
        }
        // the code column, TABLE.COLUMN
        public string ACTIVE_FIELD
        {
            get { return _ACTIVE_FIELD; }
            set { _ACTIVE_FIELD = value; }
        }

        // <datalist id="<field>_list"> with the codes
        internal void Render(HtmlTextWriter objWriter, string cFieldName, StreamContext objTrans)
        {
            objWriter.AddAttribute(HtmlTextWriterAttribute.Id, cFieldName + "_list");
            objWriter.RenderBeginTag("datalist");
            // The table is the text before the first dot of ACTIVE_FIELD, and both names are
            // passed through StreamContext.QuoteName. For example, "ITEM.CODE" selects the
            // distinct ITEM.CODE values from ITEM, ordered by the code. ACTIVE_FIELD must contain
            // a dot: IndexOf then returns -1 and Substring throws.
            string cSQL = "SELECT DISTINCT " + StreamContext.QuoteName(ACTIVE_FIELD) + " AS CODE FROM "
                + StreamContext.QuoteName(ACTIVE_FIELD.Substring(0, ACTIVE_FIELD.IndexOf('.'))) + " ORDER BY 1";
            foreach (Dictionary<string, string> objRow in objTrans.Select(cSQL))
            {
                objWriter.AddAttribute(HtmlTextWriterAttribute.Value, objRow["CODE"], true);
                objWriter.RenderBeginTag(HtmlTextWriterTag.Option);
                objWriter.RenderEndTag();
            }
            objWriter.RenderEndTag();
        }
    }
}
