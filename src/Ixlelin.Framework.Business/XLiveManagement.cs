using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The signed-on sessions ("live blocks"): LOGON_ID and LOGON_LANG of a block, from table ZZLIVEBLOCK.
    /// </summary>
    public class XLiveManagement
    {
        /// <summary>
        /// Built once when the type loads. The private constructor leaves getInstance as the only
        /// way in.
        /// </summary>
        private static readonly XLiveManagement objInstance = new XLiveManagement();

        /// <summary>
        /// Read from ZZGeneral.DbName() once. Setting DbName changes it for every user of the
        /// single instance.
        /// </summary>
        private string _DbName = ZZGeneral.DbName();

        private XLiveManagement()
        {
        }

        // one per process
        public static XLiveManagement getInstance()
        {
            return objInstance;
        }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        // the live block's row; an unknown block gives an empty VContexts
        public VContexts this[string cLiveBlock]
        {
            get
            {
                // Opens its own StreamContext, outside any caller's transaction. If several rows
                // match, only the first is used.
                List<Dictionary<string, string>> objRows = new StreamContext(DbName).Select(
                    "SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock);
                return objRows.Count == 0 ? new VContexts() : new VContexts(objRows[0]);
            }
        }
    }
}
