/*
 * Holds the SALES_CODE of a SALESTM row, tagged with AttributeMapping for table SALESTM, column
 * SALES_CODE. It starts as an empty string.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// SALESTM: sales persons
    /// </summary>
    public class SALESTMEntity : EntityObject
    {
        private string _SALES_CODE = "";

        [AttributeMapping(TableName = "SALESTM", ColumnName = "SALES_CODE")]
        public string SALES_CODE
        {
            get { return _SALES_CODE; }
            set { _SALES_CODE = value; }
        }
    }
}
