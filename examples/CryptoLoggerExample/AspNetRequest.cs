using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;

namespace CryptoLoggerExample
{
    // Plays ASP.NET's part for AspNetTraceLogTarget: the current HttpContext of one request, with its
    // Trace enabled, and the trace records written to it. ASP.NET hands the records out through
    // TraceContext.TraceFinished when the request ends; Mono's System.Web never raises that event,
    // so the records are read from its TraceContext (field data, a TraceData whose info queue holds
    // them; each message as the trace page shows it, HTML-encoded with spaces as &nbsp; and line
    // breaks as <br>, which is undone here).
    internal static class AspNetRequest
    {
        internal static HttpContext Begin(string url)
        {
            // Under Mono, System.Diagnostics.Trace first read during a request takes its settings
            // from the web configuration, whose set-up throws here; read before, it keeps the program's.
            _ = System.Diagnostics.Trace.Listeners;
            var context = new HttpContext(new HttpRequest("", url, ""), new HttpResponse(TextWriter.Null));
            context.Trace.IsEnabled = true;
            HttpContext.Current = context;
            return context;
        }

        // Each record as "category: message", with " (warning)" after a warning.
        internal static List<string> Records(HttpContext context)
        {
            var records = new List<string>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            object data = typeof(TraceContext).GetField("data", flags).GetValue(context.Trace);
            if (data == null)
                return records;
            foreach (object record in (IEnumerable)data.GetType().GetField("info", flags).GetValue(data))
            {
                System.Type type = record.GetType();
                string message = (string)type.GetField("Message").GetValue(record);
                message = HttpUtility.HtmlDecode(message.Replace("&nbsp;", " ").Replace("<br>", "\n"));
                bool warning = (bool)type.GetField("IsWarning").GetValue(record);
                records.Add(type.GetField("Category").GetValue(record) + ": " + message + (warning ? " (warning)" : ""));
            }
            return records;
        }
    }
}
