/*
 * Maps REGNCDM's single string column for StreamContext, so its SELECT and INSERT list only
 * REGN_CODE; NULL reads back as empty.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// REGNCDM: regions
    /// </summary>
    public class REGNCDMEntity : EntityObject
    {
        private string _REGN_CODE = "";

        [AttributeMapping(TableName = "REGNCDM", ColumnName = "REGN_CODE")]
        public string REGN_CODE
        {
            get { return _REGN_CODE; }
            set { _REGN_CODE = value; }
        }
    }
}
