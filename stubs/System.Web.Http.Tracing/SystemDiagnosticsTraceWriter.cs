// Stand-in for Web API's tracing package (Microsoft.AspNet.WebApi.Tracing), which no registry
// serves: EnableSystemDiagnosticsTracing registers a trace writer that writes Web API's traces
// to System.Diagnostics.Trace.
using System.Net.Http;
using System.Web.Http.Tracing;

namespace System.Web.Http
{
    public static class SystemDiagnosticsTracingExtensions
    {
        public static void EnableSystemDiagnosticsTracing(this HttpConfiguration configuration)
        {
            configuration.Services.Replace(typeof(ITraceWriter), new System.Web.Http.Tracing.SystemDiagnosticsTraceWriter());
        }
    }
}

namespace System.Web.Http.Tracing
{
    public class SystemDiagnosticsTraceWriter : ITraceWriter
    {
        public void Trace(HttpRequestMessage request, string category, TraceLevel level, Action<TraceRecord> traceAction)
        {
            // Web API's own writer skips traces below its MinimumLevel, Info by default; this one
            // builds and writes every level, Debug included.
            TraceRecord record = new TraceRecord(request, category, level);
            traceAction(record);
            string line = string.Format("{0} {1} {2} {3} {4}", record.Level, record.Category, record.Operator, record.Operation, record.Message);
            if (record.Exception != null)
            {
                System.Diagnostics.Trace.TraceError(line + " " + record.Exception.Message);
            }
            else
            {
                System.Diagnostics.Trace.WriteLine(line);
            }
        }
    }
}
