/*
 * Holds the SVIA_CODE of an SVIATBM row, tagged with AttributeMapping for table SVIATBM. It starts
 * as an empty string.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// SVIATBM: ship-via codes
    /// </summary>
    public class SVIATBMEntity : EntityObject
    {
        private string _SVIA_CODE = "";

        [AttributeMapping(TableName = "SVIATBM", ColumnName = "SVIA_CODE")]
        public string SVIA_CODE
        {
            get { return _SVIA_CODE; }
            set { _SVIA_CODE = value; }
        }
    }
}
