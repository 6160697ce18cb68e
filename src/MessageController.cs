/*
 * Sets up the client's message handlers and then pumps received server messages to them. Init
 * constructs each handler and starts a coroutine on GameWorld. Every half second the coroutine
 * drains all messages NetManager has queued, looks up each one's type in GameMessageMapper and
 * calls the matching handler. Reset stops the coroutine.
 */
using System.Collections;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.Handler;
using Assets.Scripts.Game.Net;
using UnityEngine;
public  class MessageController : BaseManager
{
    private const float ApplicationQuitTime = 3;
    private float lastTimeSinceStart = 0;
    private IEnumerator messageRoutine;
    public MessageController()
    {

    }
    public override void Init()
    {
        // Each handler is created once here and not stored in this class.
        new CharacterHandler();
        new WheelHandler();
        new SystemHandler();
        new IsLandHandler();
        new DigMineHandler();
        new MallHandler();
        new RankHandler();
        new PetHandler();
        new MessageHandler();
        new FriendsHandler();
        new TaskHandler();
        new ActivityHandler();
        new GuideHandler();
        new RedTipsHandler();
        new OfflineBonusHandler();
        new EvaluationHandler();
        new NoticeHandler();
        messageRoutine = MessageHandler();
        GameWorld.Instance.StartCoroutine(messageRoutine);
    }

    public override void Reset()
    {
        if (messageRoutine != null)
        {
            // Stopping by the stored enumerator ends this exact routine. The field is cleared so a
            // second Reset does nothing.
            GameWorld.Instance.StopCoroutine(messageRoutine);
            messageRoutine = null;
        }
    }

    private IEnumerator MessageHandler()
    {
        while (true)
        {
            ProtoBufSCMessage msg = NetManager.GetMessage();
            try
            {
                // The inner loop keeps fetching until GetMessage returns null, so every message
                // queued at that moment is handled in one pass.
                while (msg != null)
                {
                    short msgType = msg.GetMsgType();
                    MsgBase msgContent = msg.GetContent();
                    GameMessage gm = GameMessageMapper.Singleton.GetGameMessage(msgType);
                    if (gm != null)
                    {
                        GameLogger.Log(string.Format("▶<color=yellow>[GC]{0}---{1}</color>",
                            GameMessageMapper.Singleton.GetRegisterMsgName(msgType),msgType));
                        gm.InvokeCallback(msgType, msgContent);
                    }
                    else
                    {
                        // A type with no registered handler is only logged and skipped.
                        GameLogger.Log("GameMessage = CMD NOT FOUND:" + msgType);
                    }
                    msg = NetManager.GetMessage();
                }
            }
            catch (System.Exception e)
            {
                // An exception from any handler ends this pass after logging. Messages not yet
                // fetched are picked up on the next pass.
                string errorLog =
                   string.Format("Message Parse Error.\nMessage:\n{1}\nStackTrace:\n{0}", e.StackTrace, e.Message);
                GameLogger.LogError(errorLog);
            }
            // Because of this wait, a message can sit for up to about half a second before it is
            // handled.
            yield return new WaitForSeconds(0.5f);
        }
    }
}
