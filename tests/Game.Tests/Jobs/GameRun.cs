using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using GameServer;
using Xunit;

namespace Game.Tests.Jobs
{
    /// <summary>
    /// One run of the game as a user starts it: the server stand-in on a free loopback port, the
    /// player program pointed at it through its own copy of the server list, and commands typed at
    /// the player. Each run has its own folder, so its saved settings are its own.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        private readonly Process player;
        private readonly string folder;
        private readonly bool ownFolder;
        private readonly BlockingCollection<string> lines = new BlockingCollection<string>();
        private readonly StringBuilder log = new StringBuilder();
        private int sync;

        public GameServerHost Server { get; private set; }

        /// <summary>
        /// Makes a returning player on the server before its login is typed: signs the account in
        /// (the full id, "dev:x" or "fb:x"; the "fb:" prefix makes it a facebook one) and marks its
        /// guides done (guide 3 at step 301, guides 1-3 finished), so home opens without the opening
        /// story and the guide. Further seeding is the caller's.
        /// </summary>
        public static PlayerState Returning(GameServerHost server, string account)
        {
            return Returning(server, account, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        }

        /// <summary>As above, signed in at the given time (Unix milliseconds).</summary>
        public static PlayerState Returning(GameServerHost server, string account, long now)
        {
            lock (server.World)
            {
                bool first;
                PlayerState p = server.World.SignIn(account, account.StartsWith("fb:"), now, out first);
                p.GuideId = 3;
                p.GuideStep = 301;
                p.GuidesFinished.AddRange(new[] { 1, 2, 3 });
                return p;
            }
        }

        /// <summary>
        /// Starts a run; with folder, the player runs in that folder and it is kept afterwards, so a
        /// second run there is a restart of the player on the same device (its saved settings stay).
        /// </summary>
        /// <param name="editData">Changes the run's own copy of the game's data (given its Resources folder) before the player starts.</param>
        /// <param name="options">More of the player's options, e.g. "--fb-friends 1002,1003".</param>
        public GameRun(string fbUser = null, GameServerHost server = null, Action<string> editData = null, string folder = null, string options = null)
        {
            if (server == null)
            {
                server = new GameServerHost();
                server.Start(0);
            }
            Server = server;
            ownFolder = folder == null;
            this.folder = folder ?? Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N"));
            string resources = Path.Combine(this.folder, "Resources");
            if (!Directory.Exists(resources))
            {
                CopyFolder(Path.Combine(AppContext.BaseDirectory, "Resources"), resources);
            }
            string serverList = Path.Combine(resources, "Configs", "ios_service.json");
            File.WriteAllText(serverList, Regex.Replace(File.ReadAllText(serverList), @"http://127\.0\.0\.1:\d+", server.Url));
            if (editData != null)
            {
                editData(resources);
            }

            ProcessStartInfo start = new ProcessStartInfo("dotnet");
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
            start.ArgumentList.Add("--resources");
            start.ArgumentList.Add(resources);
            if (fbUser != null)
            {
                start.ArgumentList.Add("--fb-user");
                start.ArgumentList.Add(fbUser);
            }
            foreach (string option in (options ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                start.ArgumentList.Add(option);
            }
            start.WorkingDirectory = this.folder;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.UseShellExecute = false;
            player = Process.Start(start);
            player.OutputDataReceived += (sender, e) =>
            {
                if (e.Data == null)
                {
                    lines.CompleteAdding();
                    return;
                }
                lock (log)
                {
                    log.AppendLine(e.Data);
                }
                lines.Add(e.Data);
            };
            player.BeginOutputReadLine();
        }

        /// <summary>Everything the player printed so far: the log and each command's output.</summary>
        public string Log
        {
            get
            {
                lock (log)
                {
                    return log.ToString();
                }
            }
        }

        public bool Exited
        {
            get { return player.WaitForExit(10000); }
        }

        /// <summary>Types one command and returns what the player printed while carrying it out.</summary>
        public string Do(string command)
        {
            string marker = "# sync " + (++sync);
            player.StandardInput.WriteLine(command);
            player.StandardInput.WriteLine(marker);
            player.StandardInput.Flush();
            StringBuilder output = new StringBuilder();
            string line;
            while (lines.TryTake(out line, 60000))
            {
                if (line == "> " + marker)
                {
                    return output.ToString();
                }
                output.AppendLine(line);
            }
            throw new Xunit.Sdk.XunitException("the player stopped answering after: " + command + "\n" + Log);
        }

        /// <summary>Looks at the screen every half second of game time until it shows the text.</summary>
        public string WaitFor(string text, float seconds = 20)
        {
            string screen = Do("screen");
            for (float waited = 0; !screen.Contains(text); waited += 0.5f)
            {
                if (waited >= seconds)
                {
                    throw new Xunit.Sdk.XunitException("the screen never showed \"" + text + "\":\n" + screen + "\nlog:\n" + Log);
                }
                Do("wait 0.5");
                screen = Do("screen");
            }
            return screen;
        }

        /// <summary>
        /// Logs in with an account typed on the login scene; a new player goes through the opening
        /// story. Returns the home screen once the game's notices, which home asks for last, have
        /// come (their window would push aside one opened before them).
        /// </summary>
        public string LoginAs(string account)
        {
            WaitFor("Input_RegAccount");
            Do("type Input_RegAccount " + account);
            Do("click StartButton");
            ThroughOpeningToHome();
            WaitForLog("[GC]SCAllNotice");
            return Do("screen");
        }

        /// <summary>Runs half seconds of game time until the log shows the text.</summary>
        public void WaitForLog(string text)
        {
            for (int i = 0; !Log.Contains(text); i++)
            {
                Assert.True(i < 40, "the log never showed \"" + text + "\":\n" + Log);
                Do("wait 0.5");
            }
        }

        /// <summary>Pages through the opening story a new player sees, until home shows.</summary>
        public string ThroughOpeningToHome()
        {
            string screen = Do("screen");
            for (int tries = 0; !screen.Contains("Face_Home"); tries++)
            {
                if (tries >= 60)
                {
                    throw new Xunit.Sdk.XunitException("home never showed:\n" + screen + "\nlog:\n" + Log);
                }
                if (screen.Contains("Window_OpenAnim"))
                {
                    Do("click IconButton_Next");
                }
                Do("wait 0.5");
                screen = Do("screen");
            }
            return screen;
        }

        public void Dispose()
        {
            try
            {
                if (!player.HasExited)
                {
                    player.StandardInput.WriteLine("quit");
                    player.StandardInput.Flush();
                    if (!player.WaitForExit(10000))
                    {
                        player.Kill(true);
                    }
                }
            }
            catch (Exception)
            {
                // The player already ended.
            }
            Server.Stop();
            try
            {
                if (ownFolder)
                {
                    Directory.Delete(folder, true);
                }
            }
            catch (IOException)
            {
            }
        }

        private static void CopyFolder(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }
    }
}
