// Stand-in of the game's HTTP server (not the real one): console entry, `dotnet run --project stubs/GameServer [--port N]`.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 8022;
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
            using (var host = new GameServerHost(port))
            {
                host.Start();
                Console.WriteLine("GameServer stand-in listening on " + host.Url + " (assets: " + host.AssetsFolder + ")");
                // runs until killed, or until standard input is closed (unless it is /dev/null, as for `dotnet run &`);
                // a line `week` closes the ladder week at once
                bool devNull = Console.IsInputRedirected && new FileInfo("/proc/self/fd/0").LinkTarget == "/dev/null";
                if (devNull) Thread.Sleep(Timeout.Infinite);
                string line;
                while ((line = Console.In.ReadLine()) != null)
                    if (line.Trim() == "week") { host.CloseWeek(); Console.WriteLine("ladder week closed"); }
            }
        }
    }
}
