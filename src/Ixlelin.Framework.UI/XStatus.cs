using System.Collections.Specialized;
using System.Web;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The page's state fields: read from the post (else the query string), written back as hidden inputs.
    /// </summary>
    public class XStatus
    {
        /// <summary>
        /// Only these keys are read from the request; any other key comes in only through the
        /// indexer.
        /// </summary>
        private static readonly string[] STATUS_KEYS = { "ZZLiveBlock", "LOGON_LANG", "ZZEventArgs", "ZZEventStatus",
            "ZZEventStage", "ZZEventOpts", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };

        // in the order the keys were added
        private NameValueCollection _Values = new NameValueCollection();

        // "" when absent; setting a new key adds it
        public string this[string cKey]
        {
            get { return _Values[cKey] ?? ""; }
            set { _Values[cKey] = value; }
        }

        public string[] Keys
        {
            get { return _Values.AllKeys; }
        }

        public void OnInit(HttpContext objHttpContext)
        {
            // unvalidated: free text may hold "<"; the page encodes every value it writes
            UnvalidatedRequestValues objRequest = objHttpContext.Request.Unvalidated;
            foreach (string cKey in STATUS_KEYS)
            {
                // The posted value wins over the query string. A key missing from both is still
                // added as "", so Keys lists all nine after OnInit.
                this[cKey] = objRequest.Form[cKey] ?? objRequest.QueryString[cKey] ?? "";
            }
        }
    }
}
