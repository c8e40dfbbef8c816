/*
 * Drives the hosted page as a browser would. Open sends a GET, and Post sends back the previous
 * page's fields together with the event fields and any changes. Both pass the returned HTML
 * through Read, which scrapes it into a name-to-value map. Each call returns a new PageRequest, so
 * a test chains its posts from the last page it got.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Hosting;

namespace Ixlelin.Tests
{
    // A browser on the hosted page: it keeps the last page's form fields and posts them back with the next event,
    // as the toolbar's script does.
    public class PageRequest
    {
        /// <summary>
        /// A single host domain serves every test. It is created on first use over the site folder
        /// that TestDatabase builds.
        /// </summary>
        private static readonly PageHost Host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", TestDatabase.Site);
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
        public string Html = "";

        public static PageRequest Open(string cQuery)
        {
            return Read(Host.Run(cQuery, null));
        }

        public PageRequest Post(string cEventArgs, string cEventStatus, params string[] cChanges)
        {
            // A copy is taken so that this page's Fields stay as they were read, and each post
            // starts from the last page's state.
            Dictionary<string, string> objFields = new Dictionary<string, string>(Fields);
            objFields["ZZEventArgs"] = cEventArgs;
            objFields["ZZEventStatus"] = cEventStatus;
            // cChanges alternates names and values. For example, "Txt_A", "1", "Txt_B", "2" sets
            // two fields and overrides any scraped value with the same name.
            for (int i = 0; i < cChanges.Length; i += 2)
            {
                objFields[cChanges[i]] = cChanges[i + 1];
            }
            string cBody = string.Join("&", objFields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)));
            return Read(Host.Run("", Encoding.UTF8.GetBytes(cBody)));
        }

        public string Field(string cName)
        {
            return Fields.ContainsKey(cName) ? Fields[cName] : null;
        }

        // the form's inputs, textareas and selected options
        private static PageRequest Read(string cHtml)
        {
            PageRequest objPage = new PageRequest();
            objPage.Html = cHtml;
            // Singleline lets a select span several lines. A textarea match stops at its first
            // '<', so it takes the text up to the closing tag.
            foreach (Match objMatch in Regex.Matches(cHtml, "<input [^>]*>|<textarea [^>]*>[^<]*|<select [^>]*>.*?</select>", RegexOptions.Singleline))
            {
                string cName = Attribute(objMatch.Value, "name");
                // Buttons carry names for the toolbar but are not posted back.
                if (cName == null || objMatch.Value.Contains("type=\"button\""))
                {
                    continue;
                }
                // A select with no selected option matches nothing, and the empty match has no
                // value attribute, so that field is stored as empty.
                string cValue = objMatch.Value.StartsWith("<textarea") ? WebUtility.HtmlDecode(objMatch.Value.Substring(objMatch.Value.IndexOf('>') + 1))
                    : objMatch.Value.StartsWith("<select") ? Attribute(Regex.Match(objMatch.Value, "<option [^>]*selected[^>]*>").Value, "value")
                    : Attribute(objMatch.Value, "value");
                objPage.Fields[cName] = cValue ?? "";
            }
            return objPage;
        }

        private static string Attribute(string cTag, string cName)
        {
            // The leading whitespace stops "name" from matching inside a longer attribute such as
            // data-name.
            Match objMatch = Regex.Match(cTag, "\\s" + cName + "=\"([^\"]*)\"");
            return objMatch.Success ? WebUtility.HtmlDecode(objMatch.Groups[1].Value) : null;
        }
    }
}
