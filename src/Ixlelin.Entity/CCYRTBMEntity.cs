/*
 * Maps CCYRTBM's code and exchange rate for StreamContext. The decimal rate is stored as REAL via
 * double and read back with Convert.ToDecimal; NULL reads as 0.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// CCYRTBM: currencies
    /// </summary>
    public class CCYRTBMEntity : EntityObject
    {
        private string _CCY_CODE = "";
        private decimal _XCHG_RATE = 0;

        [AttributeMapping(TableName = "CCYRTBM", ColumnName = "CCY_CODE")]
        public string CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        [AttributeMapping(TableName = "CCYRTBM", ColumnName = "XCHG_RATE")]
        public decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }
    }
}
