/*
 * Holds the SO_NO and SO_SEQ of a SORDTLM row, each tagged with AttributeMapping for its SORDTLM
 * column. A new instance has an empty SO_NO and an SO_SEQ of 0.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// SORDTLM: sales order lines
    /// </summary>
    public class SORDTLMEntity : EntityObject
    {
        private string _SO_NO = "";
        private int _SO_SEQ = 0;

        [AttributeMapping(TableName = "SORDTLM", ColumnName = "SO_NO")]
        public string SO_NO
        {
            get { return _SO_NO; }
            set { _SO_NO = value; }
        }

        [AttributeMapping(TableName = "SORDTLM", ColumnName = "SO_SEQ")]
        public int SO_SEQ
        {
            get { return _SO_SEQ; }
            set { _SO_SEQ = value; }
        }
    }
}
