// Stands in for the SharePoint page that hosts the controls: serves Default.aspx on http://127.0.0.1:8080/.
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace SearchAdminToolkit.UI.Example
{
    /// <summary>
    /// Derives from MarshalByRefObject so the instance created in the ASP.NET application domain,
    /// rooted at the current directory, is reached through a proxy.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public static void Main()
        {
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", Directory.GetCurrentDirectory());
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:8080/");
            listener.Start();
            // Serves requests one at a time, forever; the path is ignored, and only the query
            // string, without its leading ?, reaches Default.aspx.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                // Disposing the writer closes the response stream, which ends the response.
                using (var writer = new StreamWriter(context.Response.OutputStream))
                {
                    host.ProcessRequest(context.Request.Url.Query.TrimStart('?'), writer);
                }
            }
        }

        public void ProcessRequest(string query, TextWriter writer)
        {
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest("Default.aspx", query, writer));
        }
    }
}
