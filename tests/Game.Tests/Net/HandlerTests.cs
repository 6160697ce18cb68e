/*
 * Runs each SC handler from real bytes: a message is encoded, decoded again, matched to its
 * handler through GameMessageMapper by type and invoked. The test then reads the result from a
 * model singleton or from a notification caught through NotificationManager. xUnit runs the
 * constructor before each test, and Deliver needs a handler for the message type to be mapped when
 * it runs.
 */
using System.Collections;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.Handler;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Xunit;

namespace Game.Tests.Net
{
    /// <summary>
    /// An SC message of each handler family, framed as the server sends it and decoded from those
    /// bytes, is handed to its handler as MessageController hands it on, and lands where its
    /// readers look.
    /// </summary>
    public class HandlerTests
    {
        public HandlerTests()
        {
            // Init runs first so the manager is set up before any test subscribes through Catch.
            NotificationManager.Instance.Init();
            // The new objects are not kept; Deliver finds handlers only through
            // GameMessageMapper.Singleton and fails its NotNull check when no handler is mapped
            // for a type.
            new CharacterHandler();
            new WheelHandler();
            new PetHandler();
            new RedTipsHandler();
            new MessageHandler();
            new NoticeHandler();
            new TaskHandler();
            new EvaluationHandler();
            new RankHandler();
        }

        /// <summary>The bytes of one frame, decoded and dispatched as MessageController does.</summary>
        private static void Deliver(MsgBase sent)
        {
            byte[] frame = new ProtoBufCSMessage(sent).Encode();
            Queue queue = new Queue();
            MessageDecodeUtils.DecodeGameMsg(frame, frame.Length, queue);
            // Dequeue takes the one decoded message; if decoding queued nothing, it throws
            // InvalidOperationException.
            ProtoBufSCMessage msg = (ProtoBufSCMessage)queue.Dequeue();
            GameMessage handler = GameMessageMapper.Singleton.GetGameMessage(msg.GetMsgType());
            Assert.NotNull(handler);
            // Type and content come from the decoded frame, not from the object that was sent, so
            // the assertions see only what survived the round trip through bytes.
            handler.InvokeCallback(msg.GetMsgType(), msg.GetContent());
        }

        /// <summary>Subscribes to a notification and returns what arrives with it.</summary>
        private static object[] Catch(string name)
        {
            // A one-slot array lets the delegate store the value where the test can read it after
            // Deliver; the slot stays null if the notification never fires.
            object[] caught = new object[1];
            NotificationManager.Instance.Subscribe(name, delegate(MessageObject obj) { caught[0] = obj.MsgValue; });
            return caught;
        }

        [Fact]
        public void CharacterInfoFillsThePlayerModel()
        {
            SCCharacterInfo info = new SCCharacterInfo();
            info.character = new MCharacter();
            info.character.energy = 17;
            info.character.star = 42;

            Deliver(info);

            Assert.Equal(17, PlayerModelLocator.Instance.energy);
            Assert.Equal(42, PlayerModelLocator.Instance.starNum);
        }

        [Fact]
        public void WheelInfoFillsTheWheelModel()
        {
            SCWheelInfo info = new SCWheelInfo();
            info.charInfo = new MWheelSimpleInfo();
            info.charInfo.name = "Rex";

            Deliver(info);

            Assert.Equal("Rex", WheelModelLocator.Instance.wheelSimpleInfo.name);
        }

        [Fact]
        public void ChangedPetIsTheChosenOneAndIsAnnounced()
        {
            object[] caught = Catch("SCChangePet");
            SCChangePet change = new SCChangePet();
            change.curPetId = 3;
            change.curPetLeftTime = 5000;

            Deliver(change);

            Assert.Equal(3, PetModelLocator.Instance.currentChoosePetId);
            // The notification carries the decoded message itself, so its fields are checked as
            // well as the model.
            Assert.Equal(3, Assert.IsType<SCChangePet>(caught[0]).curPetId);
        }

        [Fact]
        public void RedTipsFillTheirModel()
        {
            SCRedTips tips = new SCRedTips();
            MRedTipsInfo tip = new MRedTipsInfo();
            tip.type = 8;
            tip.times = 2;
            tips.mRedTipInfos.Add(tip);

            Deliver(tips);

            // Single also checks that the model holds exactly one tip for the one that was sent.
            Assert.Equal(2, Assert.Single(RedTipsModelLocator.Instance.mRedTipInfos).times);
        }

        [Fact]
        public void MailFillsTheMessageModel()
        {
            SCShowMessage mail = new SCShowMessage();
            MMessageInfo letter = new MMessageInfo();
            letter.messageId = 77;
            mail.msgInfos.Add(letter);

            Deliver(mail);

            Assert.Equal(77, Assert.Single(MessageModelLocator.Instance.messageInfos).messageId);
        }

        [Fact]
        public void NoticesFillTheNoticeModel()
        {
            SCAllNotice notices = new SCAllNotice();
            notices.version = "3";
            notices.hasNew = true;
            MNoticeInfo notice = new MNoticeInfo();
            notice.title = "Welcome";
            notices.noticeInfos.Add(notice);

            Deliver(notices);

            // This model is read through Singleton, not through Instance as the other models are.
            Assert.True(NoticeModelLocator.Singleton.hasNew);
            Assert.Equal("Welcome", Assert.Single(NoticeModelLocator.Singleton.NiticeInfos).title);
        }

        [Fact]
        public void DailyTasksReachTheTaskWindowsNotification()
        {
            object[] caught = Catch("SCDailyTask");
            SCDailyTask tasks = new SCDailyTask();
            MTaskInfo task = new MTaskInfo();
            task.taskId = 101;
            task.process = 2;
            tasks.taskInfos.Add(task);

            Deliver(tasks);

            // Only the notification payload is checked here; no task model is read.
            Assert.Equal(2, Assert.Single(Assert.IsType<SCDailyTask>(caught[0]).taskInfos).process);
        }

        [Fact]
        public void EvaluationIsKeptForTheFiveStarWindow()
        {
            SCEvaluation evaluation = new SCEvaluation();
            evaluation.flag = true;

            Deliver(evaluation);

            // The evaluation flag is stored in fiveStarData on the player model, not in a model of
            // its own.
            Assert.True(PlayerModelLocator.Instance.fiveStarData.flag);
        }

        [Fact]
        public void EnemyRankReachesTheBadRankWindowsNotification()
        {
            object[] caught = Catch("SCRankEnemy");
            SCRankEnemy rank = new SCRankEnemy();
            MEnemyInfo enemy = new MEnemyInfo();
            enemy.name = "Luna";
            rank.enemyInfoList.Add(enemy);

            Deliver(rank);

            // As with daily tasks, the result is checked only on the notification payload.
            Assert.Equal("Luna", Assert.Single(Assert.IsType<SCRankEnemy>(caught[0]).enemyInfoList).name);
        }
    }
}
