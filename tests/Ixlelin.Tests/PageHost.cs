/*
 * Runs one request through ASP.NET inside the application domain that ApplicationHost builds for
 * the test site, and returns the response body as UTF-8 text. Run wraps the query and body in a
 * Worker, hands it to HttpRuntime, waits for the worker's end-of-request signal, and then reads
 * the bytes the runtime wrote into the worker's memory stream. A null body makes a GET; any other
 * body makes a url-encoded POST.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Ixlelin.Tests
{
    // ASP.NET hosting the test site in its own application domain, as the web server does:
    // web.config maps UID02803A.ashx to UID02803AUI, and HttpRuntime runs each request.
    public class PageHost : MarshalByRefObject
    {
        public string Run(string cQuery, byte[] objBody)
        {
            Worker objWorker = new Worker(cQuery, objBody);
            HttpRuntime.ProcessRequest(objWorker);
            // The runtime signals completion through EndOfRequest, and waiting on Done keeps
            // Output from being read before then. If that takes over 60 seconds, the text written
            // so far is returned.
            objWorker.Done.WaitOne(60000);
            return Encoding.UTF8.GetString(objWorker.Output.ToArray());
        }

        public override object InitializeLifetimeService()
        {
            // A null lease never expires, so the remoting proxy that PageRequest keeps in a static
            // field stays usable for the whole test run.
            return null;
        }

        // one GET, or one POST of a url-encoded form
        private class Worker : SimpleWorkerRequest
        {
            private readonly byte[] _Body;
            public readonly MemoryStream Output = new MemoryStream();
            public readonly ManualResetEvent Done = new ManualResetEvent(false);

            public Worker(string cQuery, byte[] objBody) : base("UID02803A.ashx", cQuery, TextWriter.Null)
            {
                _Body = objBody;
            }

            public override string GetHttpVerbName() { return _Body == null ? "GET" : "POST"; }
            public override byte[] GetPreloadedEntityBody() { return _Body; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
            public override string GetKnownRequestHeader(int iIndex)
            {
                if (_Body != null && iIndex == HeaderContentType)
                {
                    return "application/x-www-form-urlencoded";
                }
                if (_Body != null && iIndex == HeaderContentLength)
                {
                    return _Body.Length.ToString();
                }
                return base.GetKnownRequestHeader(iIndex);
            }
            /// <summary>
            /// Each chunk the runtime sends is appended in order, so Output ends up holding the
            /// whole response.
            /// </summary>
            public override void SendResponseFromMemory(byte[] objData, int iLength) { Output.Write(objData, 0, iLength); }
            public override void EndOfRequest() { Done.Set(); }
        }
    }
}
