/*
 * Drives the game through the test host to check the message box, request failures, billing
 * answers, a rotation tween and the protobuf descriptor. Each test inherits GameTest, whose
 * constructor starts a fresh server, resets the game's statics and points the host at them. Login
 * starts level 0 and ends in the lobby.
 */
using System.Linq;
using System.Reflection;
using Game.Utils;
using UnityEngine;
using Xunit;

namespace UnityBall.Tests
{
    /// <summary>Jobs 21 (message box), 22 (small behaviours) and 23 (protocol-buffers descriptor).</summary>
    public class BehaviourTests : GameTest
    {
        /// <summary>A click on a button, as NGUI delivers it.</summary>
        static void Click(GameObject button) => button.SendMessage("OnClick");

        [Fact]
        public void MessageBoxShowsItsButtonsAndCallsTheChosenCallbackOnce()
        {
            Login();
            GameObject ui = Script<PlayerInfoView>().Ui;
            // Each callback appends its tag, so the final string shows both which callbacks ran
            // and how often.
            string pressed = "";
            Message.Instance.ShowMessage(ui, "只有确定");
            var box = Script<ShowMessage>();
            // A call without a button mode shows OK alone. The same ShowMessage component serves
            // the later calls, so box stays valid throughout.
            Assert.True(box.btnOk.activeSelf);
            Assert.False(box.btnCancel.activeSelf);

            Message.Instance.ShowMessage(ui, "确定或取消", EnumMessageButtons.OKCancel, () => pressed += "ok ", () => pressed += "cancel ");
            Assert.Equal("确定或取消", MessageShown);
            Assert.True(box.btnCancel.activeSelf);
            Click(box.btnOk);
            Assert.Null(MessageShown);
            Message.Instance.ShowMessage(ui, "加时赛", EnumMessageButtons.OKReturnCancel, () => pressed += "ok ", () => pressed += "cancel ");
            Assert.True(box.btnCancel.activeSelf);
            Click(box.btnCancel);
            // One tag per click: OK in the first box and Cancel in the second.
            Assert.Equal("ok cancel ", pressed);
            Assert.Null(MessageShown);

            Message.Instance.ShowLoad(ui);
            Message.Instance.ShowMessage(ui, "加载中");
            // Unity's bool conversion of a GameObject is false for a missing object. These two
            // asserts therefore check that the loading screen exists and that CloseMessage removed
            // it together with the box.
            Assert.True(GameObject.Find("LoadGame(Clone)"));
            Message.Instance.CloseMessage();
            Assert.False(GameObject.Find("LoadGame(Clone)"));
            Assert.Null(MessageShown);
        }

        [Fact]
        public void RequestFailShowsTheErrorDescriptionButKeepsQuietForItsThreeCodes()
        {
            Login();
            // Failure codes 15, 16 and 17 print no error and open no box.
            Assert.DoesNotContain("error", Run("call PlayerInfoView.RequestFail 15", "call PlayerInfoView.RequestFail 16", "call PlayerInfoView.RequestFail 17"));
            Assert.Null(MessageShown);
            ConfigHelper.WWWGetPath = "http://127.0.0.1:1/";   // the server out of reach
            // The arena request fails against the closed port, and one waited second lets that
            // failure reach the box.
            Run("call PlayerInfoView.OnArenaClick", "wait 1");
            Assert.Equal("网络连接失败", MessageShown);
        }

        [Fact]
        public void BillingAnswersReachTheirEventsAndTheLobbyKeepsTheSecondMatchClosed()
        {
            string answers = "";
            RecvAndroidMessage.callBackSuccessFunDelegate += () => answers += "paid ";
            RecvAndroidMessage.callBackFailFunDelegate += () => answers += "failed ";
            RecvAndroidMessage.callBackCancleFunDelegate += () => answers += "cancelled ";
            // OnCallback is private, so reflection invokes it the way the platform's message
            // would.
            var onCallback = typeof(RecvAndroidMessage).GetMethod("OnCallback", BindingFlags.Instance | BindingFlags.NonPublic);
            // Five keys give four answers: two keys count as paid and one raises no event.
            foreach (var key in new[] { "001", "008", "100000", "10000", "101" })
                onCallback.Invoke(RecvAndroidMessage.Instance, new object[] { key });
            Assert.Equal("paid paid failed cancelled ", answers);

            Login();
            Run("call TwoMatchView.OnChampionshipsClick");
            Assert.Equal("暂未开放，敬请期待", MessageShown);
        }

        [Fact]
        public void RotationTweenTurnsTheObjectToTheGivenAngles()
        {
            Login();
            var go = new GameObject("hand");
            // The tween runs for 1 s toward z 90. The two waited seconds let it finish, and the
            // range absorbs float error.
            TweenRotation.Begin(go, 1f, new Vector3(0, 0, 90));
            Run("wait 2");
            Assert.InRange(go.transform.localEulerAngles.z, 89.9f, 90.1f);
        }

        [Fact]
        public void ProtobufDescriptorDescribesDateTimePartWithItsFourFields()
        {
            var message = ProtobufDebug.Descriptor.MessageTypes[0];
            Assert.Equal("DateTimePart", message.Name);
            Assert.Equal(new[] { "DayStart", "DayEnd", "DayMaxBattleCount", "WarCount" }, message.Fields.Select(f => f.Name));
            Assert.Equal(new[] { 1, 2, 3, 4 }, message.Fields.Select(f => f.FieldNumber));
        }
    }
}
