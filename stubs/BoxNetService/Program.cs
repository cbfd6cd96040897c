// Stand-in for Box.net (www.box.net/api/1.0/rest and upload.box.net), which cannot be reached from here: starts
// BoxNetServer on 127.0.0.1.
// mono BoxNetService.exe --port 8082 --data /tmp/boxnet
using System;
using System.Threading;

namespace BoxNetService
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 8082;
            string data = "boxnet-data";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                    port = int.Parse(args[i + 1]);
                else if (args[i] == "--data")
                    data = args[i + 1];
            }
            BoxNetServer server = new BoxNetServer(port, data);
            server.Start();
            Console.WriteLine("Box.net stand-in at {0} storing into {1}; user {2}, auth token {3}", server.BaseUrl, server.DataFolder, BoxNetServer.UserLogin, BoxNetServer.AuthToken);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
