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
        private static readonly object objLock = new object();
        private static XLiveManagement objInstance;

        private string _DbName = "";

        private XLiveManagement()
        {
        }

        // one per process
        public static XLiveManagement getInstance()
        {
            lock (objLock)
            {
                if (objInstance == null)
                {
                    objInstance = new XLiveManagement();
                }
                return objInstance;
            }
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
                StreamContext objTrans = new StreamContext(DbName);
                List<Dictionary<string, string>> objRows = objTrans.Select(
                    "SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock ?? "");
                if (objRows.Count == 0)
                {
                    return new VContexts();
                }
                return new VContexts(objRows[0]);
            }
        }
    }
}
