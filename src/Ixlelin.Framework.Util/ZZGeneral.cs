using System;
using System.Configuration;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// General helpers: base64, the request's values, the database name.
    /// </summary>
    public static class ZZGeneral
    {
        // UTF-8 text as base64
        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
        }

        // the current request's value (query string, form, ...), "" when absent
        public static string XRequest(string cName)
        {
            // HttpContext.Current is null outside a request. Request[] looks in the query string,
            // form, cookies and server variables, in that order.
            return HttpContext.Current.Request[cName] ?? "";
        }

        // appSettings "DbName": the name of the connection string
        public static string DbName()
        {
            // null when the appSettings key is absent.
            return ConfigurationManager.AppSettings["DbName"];
        }
    }
}
