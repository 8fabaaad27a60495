// Starts the stand-ins of the CRM's servers (see StandInServer) on 127.0.0.1.
using System;
using System.Threading;

namespace StandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            new StandInServer(prefix, AppDomain.CurrentDomain.BaseDirectory).Start();
            Console.WriteLine("Stand-in CRM servers listening at " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
