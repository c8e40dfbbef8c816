/*
 * Holds the SO_NO and ITEM_SEQ of a SORMITM row, each tagged with AttributeMapping for its SORMITM
 * column. A new instance has an empty SO_NO and an ITEM_SEQ of 0.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// SORMITM: sales order items
    /// </summary>
    public class SORMITMEntity : EntityObject
    {
        private string _SO_NO = "";
        private int _ITEM_SEQ = 0;

        [AttributeMapping(TableName = "SORMITM", ColumnName = "SO_NO")]
        public string SO_NO
        {
            get { return _SO_NO; }
            set { _SO_NO = value; }
        }

        [AttributeMapping(TableName = "SORMITM", ColumnName = "ITEM_SEQ")]
        public int ITEM_SEQ
        {
            get { return _ITEM_SEQ; }
            set { _ITEM_SEQ = value; }
        }
    }
}
