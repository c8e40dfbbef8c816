/*
 * Maps PTERMTM's single string column for StreamContext, so its SELECT and INSERT list only
 * PTERM_CODE; NULL reads back as empty.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// PTERMTM: price terms
    /// </summary>
    public class PTERMTMEntity : EntityObject
    {
        private string _PTERM_CODE = "";

        [AttributeMapping(TableName = "PTERMTM", ColumnName = "PTERM_CODE")]
        public string PTERM_CODE
        {
            get { return _PTERM_CODE; }
            set { _PTERM_CODE = value; }
        }
    }
}
