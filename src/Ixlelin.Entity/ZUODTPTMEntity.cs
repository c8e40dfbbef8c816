/*
 * Holds the ODTP_CODE of a ZUODTPTM row, tagged with AttributeMapping for table ZUODTPTM. It
 * starts as an empty string.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// ZUODTPTM: order types
    /// </summary>
    public class ZUODTPTMEntity : EntityObject
    {
        private string _ODTP_CODE = "";

        [AttributeMapping(TableName = "ZUODTPTM", ColumnName = "ODTP_CODE")]
        public string ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }
    }
}
