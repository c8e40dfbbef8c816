/*
 * Maps DELYTBM's single string column for StreamContext, so its SELECT and INSERT list only
 * DELY_CODE; NULL reads back as empty.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// DELYTBM: delivery codes
    /// </summary>
    public class DELYTBMEntity : EntityObject
    {
        private string _DELY_CODE = "";

        [AttributeMapping(TableName = "DELYTBM", ColumnName = "DELY_CODE")]
        public string DELY_CODE
        {
            get { return _DELY_CODE; }
            set { _DELY_CODE = value; }
        }
    }
}
