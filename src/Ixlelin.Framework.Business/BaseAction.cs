/*
 * Serves one HTTP request for a screen. It sets the response to UTF-8 HTML, lets the subclass read
 * the request in OnInit, turns ZZEventArgs into one of the abstract On* handlers in Process, then
 * has the subclass write the page in Render. OnInit must fill Trans, DbName and ZZEventArgs before
 * Process reads them, because the handler keeps this per-request state in instance fields.
 */
using System.Web;
using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// The start of a screen: the page's handler. OnInit, Process (the event), Render.
    /// </summary>
    public abstract class BaseAction : IHttpHandler
    {
        private StreamContext _Trans;
        private string _DbName = "";
        private string _ZZEventArgs = "";
        private string _ZZVIEW_STATUS_CODE = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }
        public string ZZVIEW_STATUS_CODE
        {
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }

        /// <summary>
        /// Returns false, so ASP.NET makes a new handler for each request. That keeps the
        /// per-request fields from being shared.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext objHttpContext)
        {
            objHttpContext.Response.ContentType = "text/html";
            objHttpContext.Response.Charset = "utf-8";
            // The order matters. OnInit must set ZZEventArgs before Process splits it, and Render
            // must run after the event has changed the data it shows.
            OnInit(objHttpContext);
            Process();
            HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
            Render(objTextWriter);
            // Flush pushes what Render buffered in the writer into Response.Output before the
            // request ends.
            objTextWriter.Flush();
        }

        // ZZEventArgs: "" | RETRIEVE;code | ADDNEW | UPDATE | DELETE | DEFAULT | USERDEF;action;code
        public virtual void Process()
        {
            // Appending ";;" makes sure the split always has at least three parts. For example,
            // "RETRIEVE;A01" gives ["RETRIEVE","A01","",""], "USERDEF;SAVE" gives an empty
            // cDefined_Code, and "" gives ["","",""].
            string[] cArgs = (ZZEventArgs + ";;").Split(';');
            // The match is case-sensitive. A verb not listed, such as "retrieve", calls no
            // handler, and Render still runs.
            switch (cArgs[0])
            {
                // An empty ZZEventArgs is treated as a retrieve with no code.
                case "":
                    OnRetrieve("");
                    break;
                case "RETRIEVE":
                    OnRetrieve(cArgs[1]);
                    break;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "USERDEF":
                    OnUserDef(cArgs[1], cArgs[2]);
                    break;
            }
        }

        public abstract void OnInit(HttpContext objHttpContext);
        public abstract void Render(HtmlTextWriter objTextWriter);
        public abstract void OnRetrieve(string cDefined_Code);
        public abstract void OnAddNew();
        public abstract void OnUpdate();
        public abstract void OnDelete();
        public abstract void OnDefault();
        public abstract void OnUserDef(string cAction_Code, string cDefined_Code);
    }
}
