/*
 * Maps PMTCDTM's single string column for StreamContext, so its SELECT and INSERT list only
 * PMT_CODE; NULL reads back as empty.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// PMTCDTM: payment terms
    /// </summary>
    public class PMTCDTMEntity : EntityObject
    {
        private string _PMT_CODE = "";

        [AttributeMapping(TableName = "PMTCDTM", ColumnName = "PMT_CODE")]
        public string PMT_CODE
        {
            get { return _PMT_CODE; }
            set { _PMT_CODE = value; }
        }
    }
}
