// Stands in for the Unity player (host): the console program that runs the game and reads the user's typed commands.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace UnityPlayer
{
    /// <summary>
    /// Runs the game: starts Main, then keeps running frames in real time while it reads commands
    /// from standard input, one a line, and carries each out between frames. The log and each
    /// command's output go to standard output. Ends when the game calls Application.Quit, on
    /// "quit", Ctrl+C, or at the end of the input.
    /// Options: --fb-user &lt;id&gt; (the Facebook user the sign-in stand-in logs in as),
    /// --fb-friends / --fb-invitable &lt;id,id...&gt; (that user's Facebook friends who play / to invite),
    /// --resources &lt;dir&gt; (the game's data folder, when not the one beside the program).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string fbUser = null;
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                if (a == "--fb-user" && i + 1 < args.Length)
                {
                    fbUser = args[++i];
                }
                else if (a.StartsWith("--fb-user="))
                {
                    fbUser = a.Substring("--fb-user=".Length);
                }
                else if (a == "--fb-friends" && i + 1 < args.Length)
                {
                    Facebook.Unity.FB.TestFriends.AddRange(args[++i].Split(','));
                }
                else if (a == "--fb-invitable" && i + 1 < args.Length)
                {
                    Facebook.Unity.FB.TestInvitableFriends.AddRange(args[++i].Split(','));
                }
                else if (a == "--resources" && i + 1 < args.Length)
                {
                    UnityEngine.Resources.RootPath = args[++i];
                }
                else if (a == "--help" || a == "-h")
                {
                    Console.Out.WriteLine("usage: Player [--fb-user <id>] [--fb-friends <ids>] [--fb-invitable <ids>] [--resources <dir>]   then type commands on standard input\n" + PlayerHost.Help);
                    return 0;
                }
                else
                {
                    Console.Error.WriteLine("unknown option: " + a + " (usage: Player [--fb-user <id>] [--fb-friends <ids>] [--fb-invitable <ids>] [--resources <dir>])");
                    return 2;
                }
            }

            BlockingCollection<string> lines = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    lines.Add(line);
                }
                lines.CompleteAdding();
            });
            reader.IsBackground = true;
            reader.Name = "Player stdin";

            PlayerHost host = new PlayerHost();
            host.RealTime = true;
            if (fbUser != null)
            {
                host.FacebookUserId = fbUser;
            }
            // Ctrl+C ends the run the same way as quit (the game is torn down), not abruptly.
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                host.RequestQuit();
            };
            bool echo = Console.IsInputRedirected;
            reader.Start();
            host.Start();
            while (!host.QuitRequested)
            {
                string command;
                if (lines.TryTake(out command))
                {
                    if (echo && command.Trim().Length > 0)
                    {
                        Console.Out.WriteLine("> " + command.Trim());
                    }
                    string output = host.Run(command);
                    if (output.Length > 0)
                    {
                        Console.Out.WriteLine(output.TrimEnd('\n'));
                    }
                    Console.Out.Flush();
                }
                else if (lines.IsCompleted)
                {
                    break;
                }
                else
                {
                    host.RunFrame();
                }
            }
            host.Stop();
            Console.Out.Flush();
            // The game's network threads are not background threads: end the process here.
            Environment.Exit(0);
            return 0;
        }
    }
}
