// Stand-in for the monitoring server: a console program serving the GALVETIX.Watch.ClientAPI client over the project's own TCP framing.
using System;
using System.IO;
using System.Threading;

namespace WatchServer
{
    /// <summary>
    /// Usage: WatchServer.exe &lt;port&gt; [accounts.json] [data.json]. Listens on 127.0.0.1 at the port;
    /// the data files default to the ones shipped beside the program.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("Usage: WatchServer.exe <port> [accounts.json] [data.json]");
                return 2;
            }

            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var accountsFile = args.Length > 1 ? args[1] : Path.Combine(folder, "WatchServer.accounts.json");
            var dataFile = args.Length > 2 ? args[2] : Path.Combine(folder, "WatchServer.data.json");

            using (var server = new Server(port, accountsFile, dataFile))
            {
                server.Start();
                Console.WriteLine("WatchServer listening on 127.0.0.1:{0}", server.Port);
                // Runs until the process is stopped.
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
