// Stand-in for the vendor's update service, which cannot be reached from here: starts UpdateServer on 127.0.0.1.
// mono UpdateService.exe --port 8081 --data stubs/UpdateService/data
using System;
using System.Threading;

namespace UpdateService
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 8081;
            string data = "data";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                    port = int.Parse(args[i + 1]);
                else if (args[i] == "--data")
                    data = args[i + 1];
            }
            UpdateServer server = new UpdateServer(port, data);
            server.Start();
            Console.WriteLine("Update service stand-in at {0} serving {1}", server.BaseUrl, server.DataFolder);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
