/*
 * Outgoing messages go into a queue through SendMessage, and one background thread drains it: it
 * encodes the pending messages, joins their bytes and sends them in a single HTTP POST to
 * ResourcePath.ServerUrl. The reply body is read in full and decoded into a server-to-client
 * queue, which callers poll with GetMessage. Login sends a GET on its own thread, keeps the
 * cookies the server sets and passes the body on as a "_SC_LOGIN_RESULT" notification, while
 * LoginOut empties both queues and posts to the given URL on the calling thread. A shared
 * CookieContainer carries the session across these requests, and failures are reported as
 * DISCONNECTED notifications that carry a DisconnectReason.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Login;

namespace Assets.Scripts.Game.Net
{
    public class NetManager
    {
        private const string Method = "POST";
        /// <summary>
        /// Size of the scratch buffer passed to each Read call while copying a response body.
        /// </summary>
        private const int PkgReadLenPerTime = 1024;

        /// <summary>
        /// Notification name raised with a DisconnectReason when a login or message request throws,
        /// or when a message request returns a non-OK status.
        /// </summary>
        public const String DISCONNECTED = "_DISCONNECTED";
        /// <summary>
        /// Notification name raised once for each message added to a batch, carrying that message's
        /// type.
        /// </summary>
        public const string MESSAGELOG = "_MESSAGELOG";

        /// <summary>
        /// Shared by login, logout and message requests, so the cookies set at login are sent with
        /// every later request. It stays null until the first ConnectServer call creates it, and it
        /// is set back to null after a successful logout.
        /// </summary>
        public static CookieContainer _cookieContainer;

        public delegate void MessageSended(bool playLoadingWait);

        public static MessageSended OnMessageSended;

        public delegate void MessageReceived();

        public static MessageReceived OnMessageReceived;

        /// <summary>
        /// Client-to-server queue, written by any caller of SendMessage and read by the sender
        /// thread, both under its SyncRoot.
        /// </summary>
        private static readonly Queue CSMsgQueue = new Queue();
        /// <summary>
        /// Server-to-client queue, filled by MessageDecodeUtils.DecodeGameMsg on the sender thread
        /// and emptied by GetMessage.
        /// </summary>
        private static readonly Queue SCMsgQueue = new Queue();
        /// <summary>
        /// A background thread, so it does not keep the process alive. The first SendMessage starts
        /// it, and because DoSend loops forever it never ends.
        /// </summary>
        private static readonly Thread MsgThread = new Thread(DoSend) { IsBackground = true };

        /// <summary>
        /// Set when StartSendMessage begins and cleared once a response or an exception arrives.
        /// DoSend waits while it is true.
        /// </summary>
        private static bool isSending = false;

        /// <summary>
        /// The message is queued under the lock, and then the sender thread is started only while
        /// its state still has the Unstarted flag, since Thread.Start rejects a thread that has
        /// already been started.
        /// </summary>
        public static void SendMessage(MsgBase msg)
        {
            lock (CSMsgQueue.SyncRoot)
            {
                CSMsgQueue.Enqueue(msg);
            }

            if ((MsgThread.ThreadState & ThreadState.Unstarted) != 0)
            {
                MsgThread.Start();
            }
        }

        /// <summary>
        /// Returns the next decoded server message, or null when the queue is empty. The count is
        /// checked before the lock is taken, and a Dequeue that throws under the lock is logged and
        /// also yields null.
        /// </summary>
        public static ProtoBufSCMessage GetMessage()
        {
            if (SCMsgQueue == null || SCMsgQueue.Count <= 0)
            {
                return null;
            }
            ProtoBufSCMessage result = null;
            lock (SCMsgQueue.SyncRoot)
            {
                try
                {
                    result = SCMsgQueue.Dequeue() as ProtoBufSCMessage;
                }
                catch (Exception ex)
                {
                    GameLogger.Log("An error occurred GetMessage: " + ex.Message);
                }
            }
            return result;
        }

        private static Thread LoginThread;

        /// <summary>
        /// Each call creates a fresh thread, so its state is Unstarted and the check passes; the
        /// url reaches ConnectServer as the thread argument.
        /// </summary>
        public static void Login(string url)
        {
            LoginThread = new Thread(ConnectServer);
            if (LoginThread.ThreadState == ThreadState.Unstarted)
            {
                LoginThread.Start(url);
            }
        }

        /// <summary>
        /// Runs on the login thread and sends a GET with a Timestamp header holding local time in
        /// yyyyMMddHHmmss form. On a 200 reply it reads the body as UTF-8 and notifies listeners; a
        /// non-OK status raises no notification. Any exception, including a timeout after 60000 ms,
        /// is reported as DISCONNECTED with PING_TIMEOUT.
        /// </summary>
        private static void ConnectServer(object url)
        {
            GameLogger.Log("login url"+url);
            if (_cookieContainer == null)
                _cookieContainer = new CookieContainer();
            Stream requestStream = null;
            HttpWebResponse httpWebResponse = null;
            Stream stream = null;
            try
            {
                var httpWebRequest = (HttpWebRequest) WebRequest.Create((string) url);
                httpWebRequest.Accept = "*/*";
                httpWebRequest.Headers.Add("locale", "en_US");
                httpWebRequest.Headers.Add("Timestamp", DateTime.Now.ToString("yyyyMMddHHmmss"));
                httpWebRequest.AllowAutoRedirect = true;
                httpWebRequest.UserAgent = "http_requester/0.1";
                httpWebRequest.ContentType = "multipart/form-data";
                httpWebRequest.Timeout = 60000;
                httpWebRequest.Method = "GET";
                httpWebRequest.CookieContainer = _cookieContainer;
                httpWebResponse = (HttpWebResponse) httpWebRequest.GetResponse();
                if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    stream = httpWebResponse.GetResponseStream();
                    // Reassigns the same container the request used, which already holds the
                    // cookies from the response.
                    _cookieContainer = httpWebRequest.CookieContainer;
                    var streamReader = new StreamReader(stream, System.Text.Encoding.UTF8);
                    var loginReturn = streamReader.ReadToEnd();
                    GameLogger.Log("login return"+loginReturn);
                    NotificationManager.Instance.Notify("_SC_LOGIN_RESULT", new object[]
                    {
                        loginReturn
                    });
                    streamReader.Close();
                }
                httpWebResponse.Close();
                httpWebResponse = null;
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
            }
            catch (Exception e)
            {
                NotificationManager.Instance.Notify(DISCONNECTED, new object[] {DisconnectReason.PING_TIMEOUT});
            }
        }

        /// <summary>
        /// Runs on the caller's thread with no exception handling, so a failed request throws to
        /// the caller. Clearing both queues drops any pending outgoing messages and any unread
        /// replies. The cookies are discarded only after a 200 reply.
        /// </summary>
        public static void LoginOut(string url)
        {
            GameLogger.Log(AppManager.Instance.GameServerSetting.selectServer.url);
            lock (CSMsgQueue.SyncRoot)
            {
                CSMsgQueue.Clear();
                SCMsgQueue.Clear();
            }
            var httpWebRequest = (HttpWebRequest) WebRequest.Create(url);
            httpWebRequest.Accept = "*/*";
            httpWebRequest.Headers.Add("locale", "en_US");
            httpWebRequest.AllowAutoRedirect = true;
            httpWebRequest.UserAgent = "http_requester/0.1";
            httpWebRequest.ContentType = "multipart/form-data";
            httpWebRequest.Timeout = 60000;
            httpWebRequest.Method = Method;
            httpWebRequest.CookieContainer = _cookieContainer;
            var httpWebResponse = (HttpWebResponse) httpWebRequest.GetResponse();
            if (httpWebResponse.StatusCode == HttpStatusCode.OK)
            {
                GameLogger.Log(string.Format("▶<color=red>{0}</color>", "logout  out success"));
                _cookieContainer = null;
            }
            httpWebResponse.Close();
        }

        /// <summary>
        /// Called by DoSend on the sender thread with one batch of encoded messages joined
        /// together. It posts the bytes, and on a 200 reply with a declared length it reads exactly
        /// that many bytes and decodes them into SCMsgQueue.
        /// </summary>
        public static void StartSendMessage(byte[] data)
        {
            Stream postStream = null;
            HttpWebResponse hwresponse = null;
            Stream responseStream = null;
            try
            {
                isSending = true;
                HttpWebRequest hwrequest = (HttpWebRequest)WebRequest.Create(ResourcePath.ServerUrl);
                hwrequest.Accept = "*/*";
                hwrequest.AllowAutoRedirect = true;
                hwrequest.UserAgent = "http_requester/0.1";
                hwrequest.Timeout = 60000;
                hwrequest.Method = Method;
                hwrequest.Headers.Add("locale", "en_US");
                hwrequest.ContentType = "multipart/form-data";
                hwrequest.CookieContainer = _cookieContainer;
                postStream = hwrequest.GetRequestStream();

                postStream.Write(data, 0, data.Length);
                postStream.Close();
                postStream = null;

                hwresponse = (HttpWebResponse)hwrequest.GetResponse();
                GameLogger.Log("response status:"+hwresponse.StatusCode + "respLen:"+hwresponse.ContentLength);
                if (hwresponse.StatusCode == HttpStatusCode.OK)
                {
                    isSending = false;
                    // ContentLength is -1 when the server sends no length, so both that case and
                    // an empty body return here without decoding anything.
                    int respLen = (int)hwresponse.ContentLength;
                    responseStream = hwresponse.GetResponseStream();
                    if (respLen <= 0)
                    {
                        hwresponse.Close();
                        hwresponse = null;
                        return;
                    }
                    int total = respLen;
                    ByteBuffer bf = new ByteBuffer(total);
                    byte[] bt = new byte[PkgReadLenPerTime];
                    long totalRead = 0;
                    int n;
                    // Each Read returns at most 1024 bytes, so a 2500-byte body takes at least
                    // three reads, for example 1024, 1024 and 452.
                    while ((n = responseStream.Read(bt, 0, bt.Length)) > 0)
                    {
                        totalRead += n;
                        bf.Put(bt, n);
                    }
                    // A body shorter than the declared length is logged and dropped, and no
                    // message is queued.
                    if (totalRead < total)
                    {
                        GameLogger.Log("An error occurred: msg read len is not:" + total);
                        return;
                    }
                    bf.Flip();
                    byte[] finalData = new byte[total];
                    bf.Get(finalData);
                    responseStream.Close();
                    responseStream = null;
                    // The decoded messages are appended to SCMsgQueue for GetMessage to return.
                    MessageDecodeUtils.DecodeGameMsg(finalData, total, SCMsgQueue);
                }
                else
                {
                    // A non-OK status is reported as DISCONNECT, while exceptions below are
                    // reported as PING_TIMEOUT.
                    isSending = false;
                    NotificationManager.Instance.Notify(DISCONNECTED, new object[] { DisconnectReason.DISCONNECT });
                }
                hwresponse.Close();
                hwresponse = null;
            }
            catch (Exception e)
            {
                // Clearing the flag here lets DoSend send the next batch after a timeout or any
                // other exception.
                isSending = false;
                NotificationManager.Instance.Notify(DISCONNECTED, new object[] { DisconnectReason.PING_TIMEOUT });
            }
            finally
            {
                // Closes anything still open after an early return or an exception; a Close that
                // throws also reports DISCONNECT.
                if (postStream != null)
                {
                    try
                    {
                        postStream.Close();
                    }
                    catch (Exception)
                    {
                        NotificationManager.Instance.Notify(DISCONNECTED, new object[] { DisconnectReason.DISCONNECT });
                        GameLogger.LogError("An error occurred close postStream");
                    }
                }
                if (responseStream != null)
                {
                    try
                    {
                        responseStream.Close();
                    }
                    catch (Exception)
                    {
                        NotificationManager.Instance.Notify(DISCONNECTED, new object[] { DisconnectReason.DISCONNECT });
                        GameLogger.LogError("An error occurred close responseStream");
                    }
                }
                if (hwresponse != null)
                {
                    try
                    {
                        hwresponse.Close();
                    }
                    catch (Exception ex)
                    {
                        NotificationManager.Instance.Notify(DISCONNECTED, new object[] { DisconnectReason.DISCONNECT });
                        GameLogger.LogError("An error occurred close hwresponse: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Sleeps 50 ms at a time while the queue is empty or a send is in flight. Otherwise it
        /// dequeues one message at a time under the lock until the queue is empty, so messages
        /// queued in the meantime join the same batch, and their encoded bytes are appended in
        /// queue order. If every message was skipped, an empty body is still posted. The batch is
        /// sent synchronously, and the 150 ms sleep afterwards spaces out consecutive batches.
        /// </summary>
        private static void DoSend()
        {
            while (true)
            {
                if (CSMsgQueue.Count <= 0 || isSending)
                {
                    Thread.Sleep(50);
                    continue;
                }

                List<byte> dataList = new List<byte>();
                while (CSMsgQueue.Count > 0)
                {
                    MsgBase msg = null;
                    lock (CSMsgQueue.SyncRoot)
                    {
                        // The count is checked again inside the lock because the loop condition
                        // reads it without the lock, and LoginOut may clear the queue in between.
                        msg = CSMsgQueue.Count > 0 ? CSMsgQueue.Dequeue() as MsgBase : null;
                    }
                    if (msg == null)
                        continue;
                    ProtoBufCSMessage cSMessage = new ProtoBufCSMessage(msg);
                    byte[] data = cSMessage.Encode();
                    // An encoding that is null or empty is logged and left out of the batch.
                    if (data == null || data.Length <= 0)
                    {
                        GameLogger.LogError("send data is null or length is 0, msg type = " + cSMessage.GetMsgType());
                        continue;
                    }
                    dataList.AddRange(data);
                    NotificationManager.Instance.Notify(MESSAGELOG, new object[]{cSMessage.GetMsgType()});
                }
                StartSendMessage(dataList.ToArray());
                Thread.Sleep(150);
            }
        }
    }
}
