/*
 * Loads one screen's ZZXDEPEND rows into Depends, one VContexts per row. UID_CODE and Trans must
 * be set before Process. Each call appends to the list without clearing it, so a second call adds
 * the same rows again.
 */
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The screen's field dependencies (table ZZXDEPEND).
    /// </summary>
    public class XDepend
    {
        private string _UID_CODE = "";
        private StreamContext _Trans;
        private List<VContexts> _Depends = new List<VContexts>();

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
        public List<VContexts> Depends
        {
            get { return _Depends; }
        }

        public void Process()
        {
            // UID_CODE is bound as the @p0 parameter, not joined into the SQL text.
            foreach (Dictionary<string, string> objRow in Trans.Select(
                "SELECT UID_CODE, FIELD_NAME, DEPEND_NAME FROM ZZXDEPEND WHERE UID_CODE = @p0", UID_CODE))
            {
                _Depends.Add(new VContexts(objRow));
            }
        }
    }
}
