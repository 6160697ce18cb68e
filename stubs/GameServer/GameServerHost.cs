// Stand-in for the game's server: the HTTP side (login, logout, message frames) on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;

namespace GameServer
{
    /// <summary>
    /// The server on a loopback port: GET /quickLogin and /fbLogin sign in and set the session
    /// cookie, POST /logout ends the session, POST /request carries message frames both ways.
    /// Start it in-process with Start(0) to get a free port.
    /// </summary>
    public class GameServerHost
    {
        public const string SessionCookie = "GSSESSION";

        private HttpListener listener;
        private Thread loop;
        private readonly ServerWorld world;
        private readonly HandlerTable handlers = new HandlerTable();

        /// <summary>
        /// Every account and its state; a test may set a player's state here (lock it while doing so).
        /// </summary>
        public ServerWorld World
        {
            get { return world; }
        }

        /// <summary>
        /// The port it listens on, known after Start.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// The address the client's server list should name: http://127.0.0.1:Port
        /// </summary>
        public string Url
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        /// <summary>
        /// A server with the template tables found beside the build or in the repository's src.
        /// </summary>
        public GameServerHost()
            : this(ServerData.FindTemplateDir())
        {
        }

        public GameServerHost(string templateDir)
        {
            world = new ServerWorld(ServerData.Load(templateDir));
            CharacterHandlers.Register(handlers);
            WheelHandlers.Register(handlers);
            IslandHandlers.Register(handlers);
            PetHandlers.Register(handlers);
            FriendHandlers.Register(handlers);
            ActivityHandlers.Register(handlers);
            MallHandlers.Register(handlers);
        }

        /// <summary>
        /// Starts listening on 127.0.0.1 at the port (0: a free one).
        /// </summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            loop = new Thread(Listen) { IsBackground = true, Name = "GameServer" };
            loop.Start();
            Log("listening on " + Url);
        }

        public void Stop()
        {
            if (listener == null)
            {
                return;
            }
            HttpListener old = listener;
            listener = null;
            old.Close();
            Log("stopped");
        }

        private void Listen()
        {
            HttpListener own = listener;
            while (own != null && own.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = own.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath;
                byte[] body;
                lock (world)
                {
                    if (path == "/quickLogin" || path == "/fbLogin")
                    {
                        body = Login(context, path == "/fbLogin");
                    }
                    else if (path == "/logout")
                    {
                        body = Logout(context);
                    }
                    else if (path == "/request" && context.Request.HttpMethod == "POST")
                    {
                        body = Request(context);
                    }
                    else if (path == "/webUrl" || path == "/feedback")
                    {
                        body = WebPage(context, path);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                        body = Encoding.UTF8.GetBytes("not found");
                    }
                }
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception e)
            {
                Log("error: " + e);
                try
                {
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Signs the account of the URL's query in (deviceudid, or fbid with its token): a new
        /// account is a new player. Answers the JSON LoginController reads.
        /// </summary>
        private byte[] Login(HttpListenerContext context, bool facebook)
        {
            string account = facebook ? context.Request.QueryString["fbid"] : context.Request.QueryString["deviceudid"];
            string error = null;
            if (string.IsNullOrEmpty(account))
            {
                error = facebook ? "no facebook id" : "no device id";
            }
            else if (facebook && string.IsNullOrEmpty(context.Request.QueryString["fbtoken"]))
            {
                error = "no facebook token";
            }
            string sign = context.Request.QueryString["sign"];
            if (error == null && sign != null && world.Data.LoginKey != null)
            {
                string loginKey = world.Data.LoginKey;
                string expected = ServerData.Md5(loginKey + context.Request.QueryString["f"] + context.Request.QueryString["t"] + loginKey);
                if (!string.Equals(sign, expected, StringComparison.OrdinalIgnoreCase))
                {
                    error = "bad sign";
                }
            }
            if (error != null)
            {
                Log("login refused: " + error);
                return Json(false, error, false);
            }
            string key = (facebook ? "fb:" : "dev:") + account;
            bool first;
            PlayerState player = world.SignIn(key, facebook, Now(), out first);
            string token = Guid.NewGuid().ToString("N");
            world.Sessions[token] = player;
            context.Response.AppendHeader("Set-Cookie", SessionCookie + "=" + token + "; Path=/");
            Log("login " + key + " as " + player.Id + (first ? " (new player)" : string.Empty));
            return Json(true, string.Empty, first);
        }

        private static byte[] Json(bool success, string error, bool firstLogin)
        {
            string json = "{\"data\":{\"success\":" + (success ? "true" : "false")
                + ",\"error\":\"" + error.Replace("\\", "\\\\").Replace("\"", "\\\"")
                + "\",\"firstLogin\":" + (firstLogin ? "true" : "false") + "}}";
            return Encoding.UTF8.GetBytes(json);
        }

        /// <summary>
        /// GET /webUrl?urltype=4 answers the signed-in player's feedback page address (JSON, as
        /// the feedback window reads it; success false for another type or no session); GET
        /// /feedback?uid= is that page.
        /// </summary>
        private byte[] WebPage(HttpListenerContext context, string path)
        {
            string token = SessionOf(context);
            PlayerState player = null;
            if (token != null)
            {
                world.Sessions.TryGetValue(token, out player);
            }
            if (path == "/feedback")
            {
                PlayerState asker = world.Find(context.Request.QueryString["uid"]);
                context.Response.ContentType = "text/html";
                return Encoding.UTF8.GetBytes("<html><body><h1>Feedback</h1><p>" + (asker == null ? "Unknown player." : "Tell us what you think, " + WebUtility.HtmlEncode(asker.Name) + ".") + "</p></body></html>");
            }
            if (player == null || context.Request.QueryString["urltype"] != "4")
            {
                return Encoding.UTF8.GetBytes("{\"data\":{\"success\":false}}");
            }
            return Encoding.UTF8.GetBytes("{\"data\":{\"success\":true,\"url\":\"" + Url + "/feedback?uid=" + player.Id + "\"}}");
        }

        private byte[] Logout(HttpListenerContext context)
        {
            string token = SessionOf(context);
            PlayerState player;
            if (token != null && world.Sessions.TryGetValue(token, out player))
            {
                player.LastSeen = Now();
                world.Sessions.Remove(token);
                Log("logout " + player.Id);
            }
            return Encoding.UTF8.GetBytes("ok");
        }

        /// <summary>
        /// Reads each frame of the body with the client's MsgParser, runs its handler and answers
        /// the replies as frames, written as the client writes them.
        /// </summary>
        private byte[] Request(HttpListenerContext context)
        {
            byte[] data;
            using (MemoryStream copy = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(copy);
                data = copy.ToArray();
            }
            long now = Now();
            PlayerState player = null;
            string token = SessionOf(context);
            if (token != null)
            {
                world.Sessions.TryGetValue(token, out player);
            }
            GameRequest request = new GameRequest(world, player, now);
            if (player == null)
            {
                request.Fail(SystemCodes.LoginError, "Your session has ended. Please log in again.");
            }
            else
            {
                world.Touch(player, now);
                int pos = 0;
                while (pos + BaseMessage.HeaderLength <= data.Length)
                {
                    int length = (data[pos] << 8) | data[pos + 1];
                    short type = (short)((data[pos + 2] << 8) | data[pos + 3]);
                    if (length < BaseMessage.HeaderLength || pos + length > data.Length)
                    {
                        break;
                    }
                    MsgBase msg = Parse(type, data, pos + BaseMessage.HeaderLength, length - BaseMessage.HeaderLength);
                    pos += length;
                    if (msg == null || !handlers.Handle(request, msg))
                    {
                        Log("cannot serve message " + type);
                        request.Fail(SystemCodes.TipMessage, "The server cannot serve request " + type + ".");
                        continue;
                    }
                    Log(player.Id + " " + msg.GetType().Name);
                }
            }
            using (MemoryStream reply = new MemoryStream())
            {
                foreach (MsgBase msg in request.Replies)
                {
                    byte[] frame = new ProtoBufCSMessage(msg).Encode();
                    reply.Write(frame, 0, frame.Length);
                }
                return reply.ToArray();
            }
        }

        /// <summary>
        /// The message of a frame body; an empty body is the message with no field set.
        /// </summary>
        private static MsgBase Parse(short type, byte[] data, int offset, int count)
        {
            using (MemoryStream body = new MemoryStream(data, offset, count))
            {
                MsgBase msg = MsgParser.Parse(type, body);
                if (msg == null && count == 0)
                {
                    Type known = MessageTypes.Find(type);
                    if (known != null)
                    {
                        msg = (MsgBase)Activator.CreateInstance(known);
                    }
                }
                return msg;
            }
        }

        private static string SessionOf(HttpListenerContext context)
        {
            Cookie cookie = context.Request.Cookies[SessionCookie];
            return cookie == null ? null : cookie.Value;
        }

        internal static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        internal static void Log(string line)
        {
            Console.WriteLine("[GameServer] " + line);
        }
    }

    /// <summary>
    /// SCGameExceptionMsg result codes the client's SystemHandler tells apart.
    /// </summary>
    internal static class SystemCodes
    {
        public const int LoginError = 1;
        public const int ExchangeError = 5;
        public const int BubbleMessage = 9997;
        public const int TipMessage = 9998;
        public const int ServerError = 9999;
    }

    /// <summary>
    /// Message classes of the client by their code.
    /// </summary>
    internal static class MessageTypes
    {
        private static Dictionary<int, Type> byCode;

        public static Type Find(int code)
        {
            if (byCode == null)
            {
                Dictionary<int, Type> map = new Dictionary<int, Type>();
                foreach (Type type in typeof(MsgBase).Assembly.GetTypes())
                {
                    if (!type.IsAbstract && typeof(MsgBase).IsAssignableFrom(type))
                    {
                        map[((MsgBase)Activator.CreateInstance(type))._msgid()] = type;
                    }
                }
                byCode = map;
            }
            Type found;
            byCode.TryGetValue(code, out found);
            return found;
        }
    }
}
