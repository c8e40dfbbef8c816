/*
 * Loads one screen's ZZCDF rows, in ORDINAL order, into ZZCDFS as VContexts. UID_CODE and Trans
 * must be set first. The list is never cleared, so each Process call appends the rows again.
 */
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The screen's custom fields (table ZZCDF) in ORDINAL order.
    /// </summary>
    public class ZZCDF
    {
        private string _UID_CODE = "";
        private StreamContext _Trans;
        private List<VContexts> _ZZCDFS = new List<VContexts>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public List<VContexts> ZZCDFS
        {
            get { return _ZZCDFS; }
        }

        public void Process()
        {
            // UID_CODE is bound as the @p0 parameter, not joined into the SQL text.
            foreach (Dictionary<string, string> objRow in Trans.Select(
                "SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE))
            {
                _ZZCDFS.Add(new VContexts(objRow));
            }
        }
    }
}
