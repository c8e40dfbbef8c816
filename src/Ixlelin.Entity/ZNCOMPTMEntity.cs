/*
 * Holds the COMP_CODE of a ZNCOMPTM row, tagged with AttributeMapping for table ZNCOMPTM. It
 * starts as an empty string.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// ZNCOMPTM: companies
    /// </summary>
    public class ZNCOMPTMEntity : EntityObject
    {
        private string _COMP_CODE = "";

        [AttributeMapping(TableName = "ZNCOMPTM", ColumnName = "COMP_CODE")]
        public string COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }
    }
}
