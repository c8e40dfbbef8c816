using System.Collections.Generic;
using System.Web;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The page's state fields: read from the post (else the query string), written back as hidden inputs.
    /// </summary>
    public class XStatus
    {
        private static readonly string[] STATUS_KEYS = { "ZZLiveBlock", "LOGON_LANG", "ZZEventArgs", "ZZEventStatus",
            "ZZEventStage", "ZZEventOpts", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };

        private List<string> _Keys = new List<string>();
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public XStatus()
        {
            foreach (string cKey in STATUS_KEYS)
            {
                this[cKey] = "";
            }
        }

        // "" when absent; setting a new key adds it
        public string this[string cKey]
        {
            get
            {
                string cValue;
                return cKey != null && _Values.TryGetValue(cKey, out cValue) ? cValue : "";
            }
            set
            {
                if (!_Values.ContainsKey(cKey))
                {
                    _Keys.Add(cKey);
                }
                _Values[cKey] = value ?? "";
            }
        }

        // the keys in the order they were added
        public List<string> Keys
        {
            get { return new List<string>(_Keys); }
        }

        public void OnInit(HttpContext objHttpContext)
        {
            // unvalidated: free text may hold "<"; the page encodes every value it writes
            UnvalidatedRequestValues objRequest = objHttpContext.Request.Unvalidated;
            foreach (string cKey in STATUS_KEYS)
            {
                this[cKey] = objRequest.Form[cKey] ?? objRequest.QueryString[cKey] ?? "";
            }
        }
    }
}
