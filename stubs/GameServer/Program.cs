// Stand-in for the game's server: the console program that starts it on the port given.
using System;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// dotnet run --project stubs/GameServer -- [port]: serves on 127.0.0.1 at the port (47800, the
    /// client's server list entry, when none is given; 0 picks a free one) until Ctrl+C or the
    /// process is ended.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 47800;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: GameServer [port]");
                return 2;
            }
            GameServerHost host = new GameServerHost();
            host.Start(port);
            Console.WriteLine("Game server stand-in on " + host.Url + " (Ctrl+C stops it)");
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
            stop.WaitOne();
            host.Stop();
            return 0;
        }
    }
}
