/*
 * Walks through the lobby's ball panel, shop, settings, exchange code and account binding using
 * host commands. Each result is checked in three places: the view's labels and buttons, the game's
 * model singletons, and the server's record of the user through Me and MyBall. Several paths end
 * in a billing request that the server leaves unpaid, so those tests expect the game's failure
 * message. AssertNoError then scans Log, which gathers everything Run has printed since the test
 * began.
 */
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

namespace UnityBall.Tests
{
    /// <summary>Jobs 14-17: basketballs, shop, settings, exchange code and account binding.</summary>
    public class LobbyWidgetTests : GameTest
    {
        void AssertNoError()
        {
            Assert.DoesNotContain("error", Log);
            Assert.DoesNotContain("Exception", Log);
        }

        /// <summary>
        /// Single throws unless the server user holds exactly one ball with that id.
        /// </summary>
        Ball MyBall(int id) => Me.Balls.Single(b => b.BallId == id);

        /// <summary>
        /// Each left-button call moves one ball up in id order, as the tests show: four steps from
        /// ball 1 reach ball 5, and seven reach the last ball, ball 8.
        /// </summary>
        void Browse(int steps)
        {
            for (int i = 0; i < steps; i++) Run("call BasketballInfoView.OnLeftBtnClick");
        }

        [Fact]
        public void BasketballsAreBrowsedBoughtUpgradedAndUsed()
        {
            // This is set before Login, so the newly registered user starts with 5000 coins. The
            // lava ball's 3000 then leaves 2000, and one upgrade's 100 leaves 1900.
            Server.State.StartCoin = 5000;
            Login();
            Run("call PlayerInfoView.OnBallClick");
            var view = Script<BasketballInfoView>();
            Assert.Equal("崭新的球(启用)", view.textLock.text);
            // The first ball is shown first, so the previous button starts disabled.
            Assert.False(view.PrevButton.enabled);

            Browse(4);
            Assert.Equal("熔岩球", view.textLock.text);
            Assert.Equal("3000", view.coinLabel.text);
            Run("call BasketballInfoView.OnShowOpen");
            Assert.Equal("熔岩球(已拥有)", view.textLock.text);
            Assert.Equal(2000, PlayerInfoModel.getInstance().getMyCoin());
            Assert.Equal(1, BasketBallModel.getInstance().getCurrentBallIndex());   // ball 1 stays in use

            Run("call BasketballInfoView.OnBtn");
            Assert.Equal(2, MyBall(5).Level);
            Assert.Equal(1900, Me.Coin);
            Assert.Equal("1900", Script<PlayerInfoView>().playerCoin.text);

            // Using ball 5 moves the in-use mark: the server now has ball 5 at status 1 and the
            // old ball 1 at status 2.
            Run("call BasketballInfoView.onShowBallClick");
            Assert.Equal("熔岩球(启用)", view.textLock.text);
            Assert.Equal(1, MyBall(5).Status);
            Assert.Equal(2, MyBall(1).Status);

            Browse(3);
            Assert.Equal("天梯赛专属篮球", view.textLock.text);
            // At the last ball the next button is disabled.
            Assert.False(view.NextButton.enabled);
        }

        [Fact]
        public void PlayerWithNoBallInUseUpgradesTheFirstBall()
        {
            // Login uses this device account name, as the binding test shows, so adding the user
            // first makes Login find it. Its ball 1 is owned, but no ball is in use.
            var known = new User { Account = "test-deviceunity2", Password = "123456", Coin = 1000 };
            for (int i = 1; i <= 8; i++) known.Balls.Add(new Ball { BallId = i, Status = i == 1 ? 2 : 0 });
            Server.State.Users.Add(known);
            Login();
            Run("call PlayerInfoView.OnBallClick");
            Assert.Equal("崭新的球(已拥有)", Script<BasketballInfoView>().textLock.text);

            // With no ball in use, the upgrade falls to ball 1.
            Run("call BasketballInfoView.OnBtn");
            Assert.Equal(2, MyBall(1).Level);
            AssertNoError();
        }

        [Fact]
        public void TooFewCoinsForABallOffersTheShop()
        {
            Login();
            Run("call PlayerInfoView.OnBallClick");
            // Five steps reach ball 6, which a new player's 1000 coins cannot pay for.
            Browse(5);
            Run("call BasketballInfoView.OnShowOpen");
            Assert.Equal("金币不足，是否购买金币礼包？", MessageShown);

            // Confirming closes the box and the ball panel and opens the shop, with the activity
            // view at present 9. No ball or coin changes on the server.
            Run("call ShowMessage.okHandle btnOk");
            Assert.Null(MessageShown);
            Assert.False(Script<BasketballInfoView>().gameObject.activeSelf);
            Assert.True(Script<ShopView>().gameObject.activeSelf);
            Assert.True(Script<PlayerInfoView>().activityView.activeSelf);
            Assert.Equal(9, PlayerInfoModel.getInstance().getPresentType());
            Assert.Equal(0, MyBall(6).Status);
            Assert.Equal(1000, Me.Coin);
        }

        [Fact]
        public void BallLockedByLevelIsNotSold()
        {
            Login();
            Run("call PlayerInfoView.OnBallClick");
            // One step reaches ball 2, which unlocks at level 5, so a level 1 player is refused
            // and nothing is bought.
            Browse(1);
            var view = Script<BasketballInfoView>();
            Assert.Equal("职业用球", view.textLock.text);
            Assert.Equal("5级后解锁", view.UnlockTipTF.text);

            Run("call BasketballInfoView.OnShowOpen");
            Assert.Equal("等级不足，无法购买该篮球", MessageShown);
            Assert.Equal(0, MyBall(2).Status);
            Assert.Equal(1000, Me.Coin);
        }

        [Fact]
        public void OneClickMaxLevelIsUnpaidByBillingAndRaisesTheBallWhenPaid()
        {
            Login();
            // The billing request comes back unpaid within the waited second, leaving ball 1 at
            // level 1 and the coins at 1000.
            Run("call PlayerInfoView.OnBallClick", "call BasketballInfoView.OnStrengthenMaxBtn", "wait 1");
            Assert.Equal("购买失败", MessageShown);
            Assert.Equal(1, MyBall(1).Level);
            Assert.Equal(1000, PlayerInfoModel.getInstance().getMyCoin());

            // the paid answer, as only a test may give it, before the stand-in's "unpaid" arrives
            Script<BasketballInfoView>().OnStrengthenMaxBtn();
            // Key "009" is delivered right after the request and before any wait, so its answer
            // lands first. Ball 1 then reaches level 20 with no coins spent.
            typeof(RecvAndroidMessage).GetMethod("OnCallback", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Script<RecvAndroidMessage>(), new object[] { "009" });
            Run("wait 1");
            Assert.Equal(20, MyBall(1).Level);
            Assert.Equal(1000, Me.Coin);
            AssertNoError();
        }

        [Fact]
        public void ShopGiftPacksAreBoughtFromTheServer()
        {
            Login();
            // Pack 6 is bought from the server. It adds 2000 coins to the 1000, sets the
            // new-present flag, and marks the lava ball as owned in the reloaded list.
            Run("call PlayerInfoView.OnShopClick", "call ShopView.onClick6");
            Assert.Equal("购买成功!", MessageShown);
            Assert.Equal(3000, PlayerInfoModel.getInstance().getMyCoin());
            Assert.Equal("3000", Script<PlayerInfoView>().playerCoin.text);
            Assert.True(PlayerInfoModel.getInstance().getIsNewPresent());
            Assert.Equal(2, BasketBallModel.getInstance().getUserBallInfoList()[4].Status);   // the lava ball, re-read

            // Pack 9 adds another 1000 coins and sets the mysterious-present flag.
            Run("call ShopView.onClick9");
            Assert.Equal(4000, PlayerInfoModel.getInstance().getMyCoin());
            Assert.True(PlayerInfoModel.getInstance().getIsMysteriousPresent());

            // A second purchase of pack 6 is refused by the server, and the coins stay at 4000.
            Run("call ShopView.onClick6");
            Assert.Equal("商品不存在", MessageShown);
            Assert.Equal(4000, Me.Coin);

            Run("call ShopView.onClick1");
            Assert.True(Script<PlayerInfoView>().activityView.activeSelf);
        }

        [Fact]
        public void ShopCoinPacksGoToBillingWhichLeavesThemUnpaid()
        {
            Login();
            Run("call PlayerInfoView.OnShopClick");
            // Each coin pack goes to billing and comes back unpaid. The box is dismissed before
            // the next pack, so MessageShown reads each new failure.
            foreach (var pack in new[] { "onClick2", "onClick3", "onClick4", "onClick5" })
            {
                Run("call ShopView." + pack, "wait 1");
                Assert.Equal("购买失败", MessageShown);
                Run("call ShowMessage.okHandle btnOk");
            }
            Assert.Equal(1000, Me.Coin);
            Assert.Equal(1000, PlayerInfoModel.getInstance().getMyCoin());
            AssertNoError();
        }

        [Fact]
        public void SettingsSwitchTheMusicOffAndOn()
        {
            Login();
            // The main camera's music is started first so the off switch has something to stop.
            var music = GameObject.Find("Main Camera").GetComponent<AudioSource>();
            music.Play();
            // The switch's y is set to 12 beforehand, to show that the switch moves only along x.
            Run("call PlayerInfoView.OnSetingClick", "set SettingView.spPoint.transform.localPosition.y 12", "call SettingView.onCloseMusicClick");
            var setting = Script<SettingView>();
            Assert.False(music.isPlaying);
            Assert.True(MusicManageModel.getInstance().getIsclose());
            // The switch sits at -94 when the music is off and at 94 when it is on.
            Assert.Equal(-94f, setting.spPoint.transform.localPosition.x);
            Assert.Equal(12f, setting.spPoint.transform.localPosition.y);   // the switch moves sideways only

            Run("call SettingView.onOpenMusicClick");
            Assert.True(music.isPlaying);
            Assert.False(MusicManageModel.getInstance().getIsclose());
            Assert.Equal(94f, setting.spPoint.transform.localPosition.x);
        }

        [Fact]
        public void SettingsOpenTheFeedbackOrTheAccountPanel()
        {
            Login();
            // The feedback and account panels share one CommonView. Each settings button hides the
            // settings view and shows either duihm or zhangh.
            Run("call PlayerInfoView.OnSetingClick", "call SettingView.onRequireClick");
            var common = Script<CommonView>();
            Assert.False(Script<SettingView>().gameObject.activeSelf);
            Assert.True(common.duihm.activeSelf);
            Assert.False(common.zhangh.activeSelf);

            // closeView hides CommonView, so settings are opened again before the second button is
            // pressed.
            Run("call CommonView.closeView", "call PlayerInfoView.OnSetingClick", "call SettingView.onRequireZhangHaoClick");
            Assert.True(common.gameObject.activeSelf);
            Assert.True(common.zhangh.activeSelf);
            Assert.False(common.duihm.activeSelf);

            Run("call CommonView.closeView");
            Assert.False(common.gameObject.activeSelf);
        }

        [Fact]
        public void ExchangeCodeGivesCoins()
        {
            Login();
            Run("call PlayerInfoView.OnSetingClick", "call SettingView.onRequireClick",
                "set CommonView.exchangeLabel.value UNITYBALL500", "call CommonView.onExChangeResponseClick");
            Assert.Equal("兑换成功,获得500金币", MessageShown);
            Assert.Equal(1500, PlayerInfoModel.getInstance().getMyCoin());
            Assert.Equal("1500", Script<PlayerInfoView>().playerCoin.text);
            Assert.Equal(1500, Me.Coin);
        }

        [Theory]
        [InlineData("NOSUCHCODE", "兑换码无效")]
        [InlineData("UNITYBALL100", "兑换码已使用")]
        public void BadExchangeCodeShowsTheServerError(string code, string message)
        {
            // This code is marked as used before the game starts, so the second case gets the
            // server's used-code error while the unknown code gets the other one. Coins stay at
            // 1000 either way.
            Server.State.UsedCodes.Add("UNITYBALL100");
            Login();
            Run("call PlayerInfoView.OnSetingClick", "call SettingView.onRequireClick",
                "set CommonView.exchangeLabel.value " + code, "call CommonView.onExChangeResponseClick");
            Assert.Equal(message, MessageShown);
            Assert.Equal(1000, Me.Coin);
        }

        [Fact]
        public void AccountBindingSetsTheAccountPasswordAndName()
        {
            Login();
            // Binding stores the typed account and password next to the device account rather than
            // replacing it, and renames the player in the model, the label and on the server.
            Run("call PlayerInfoView.OnSetingClick", "call SettingView.onRequireZhangHaoClick",
                "set CommonView.userName.value xiaoming", "set CommonView.passWord.value secret", "set CommonView.name.value 小明",
                "call CommonView.onExchangeUserNameClick");
            Assert.Equal("绑定成功", MessageShown);
            Assert.Equal("test-deviceunity2", Me.Account);
            Assert.Equal("xiaoming", Me.BoundAccount);
            Assert.Equal("secret", Me.BoundPassword);
            Assert.Equal("小明", Me.Name);
            Assert.Equal("小明", PlayerInfoModel.getInstance().getPlayerName());
            Assert.Equal("小明", Script<PlayerInfoView>().playerName.text);

            // A second Login restarts the game. The device account still finds the bound user,
            // whose name comes back from the server.
            Login(); // the next start logs in with the device account and finds the bound player
            Assert.Equal("小明", Me.Name);
            Assert.Equal("小明", Script<PlayerInfoView>().playerName.text);
        }
    }
}
