/*
 * Checks the lobby that a login ends in: the coin, level and stamina display, the tab and present
 * buttons, offline behaviour, level-ups, stamina regeneration and purchase, and sending player
 * data to the server. PreviousRun writes User.xml and PlayerInfoConfig.json into the test's data
 * folder before Login, so the game starts from that saved state. Assertions then read the view,
 * the game's model singletons, the saved JSON and the server's single user.
 */
using System;
using System.IO;
using System.Linq;
using UnityBallHost;
using UnityEngine;
using Xunit;

namespace UnityBall.Tests
{
    public class LobbyTests : GameTest
    {
        PlayerInfoView View => Script<PlayerInfoView>();

        /// <summary>
        /// These are the five stamina slot sprites in order. As the regeneration test shows, four
        /// stamina gives four "tili1" and one "tili2".
        /// </summary>
        string[] StaminaSprites => new[] { View.spTili1, View.spTili2, View.spTili3, View.spTili4, View.spTili5 }.Select(s => s.spriteName).ToArray();

        /// <summary>What a previous run left: the user record (stamina time stamp, seconds ago) and the local player file.</summary>
        void PreviousRun(int secondsAgo, int stamina, int level = 1, int haveExp = 0, string localFile = "")
        {
            // The stamp is in Unix seconds, so it does not depend on the device's time zone. For
            // example, 400 gives a stamp 400 s before now.
            long stamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - secondsAgo;
            // localFile fills isLocalPlayerInfoFile. The offline test passes "1" here, and the
            // others leave it empty.
            File.WriteAllText(Path.Combine(Data, "User.xml"), "<data><user><PlayerName /><Tourist /><isLocalPlayerInfoFile>" + localFile + "</isLocalPlayerInfoFile><isLocalUserTourFile />"
                + "<isLocalStrengthLeftTime>" + stamp + "</isLocalStrengthLeftTime><isLeftTime /></user></data>");
            File.WriteAllText(Path.Combine(Data, "PlayerInfoConfig.json"),
                "{\"LocalCoin\":1000,\"LocalSumExp\":100,\"LocalHaveExp\":" + haveExp + ",\"LocalLevel\":" + level + ",\"LocalStrengLeft\":" + stamina + "}");
        }

        [Fact]
        public void LobbyShowsCoinsLevelStaminaAndLoadsTheBalls()
        {
            Login();
            Assert.Equal("1000", View.playerCoin.text);
            Assert.Equal("LV:1", View.playerlevel.text);
            Assert.All(StaminaSprites, s => Assert.Equal("tili1", s));
            Assert.Equal(8, BasketBallModel.getInstance().getUserBallInfoList().Count);
            Assert.Equal(1, BasketBallModel.getInstance().getCurrentBallIndex());
            Assert.True(View.playerNameSect.activeSelf);
        }

        [Theory]
        [InlineData("OnBallClick", "ballWidget")]
        [InlineData("OnShopClick", "shopWidget")]
        [InlineData("OnTourClick", "tourWidget")]
        [InlineData("OnSetingClick", "setingWidget")]
        public void LobbyTabsOpenTheirPanel(string button, string panel)
        {
            Login();
            Run("call PlayerInfoView." + button);
            // The panel is read by field name through reflection, so each second InlineData value
            // must name a public GameObject field of PlayerInfoView.
            Assert.True(((GameObject)typeof(PlayerInfoView).GetField(panel).GetValue(View)).activeSelf);
        }

        [Theory]
        [InlineData("OnBuyPresent", 7)]
        [InlineData("OnBuyMysteryPresent", 8)]
        [InlineData("OnBuyTenPresent", 9)]
        [InlineData("OnOpenShop", 9)]
        public void PresentButtonsOpenTheActivityWithTheirPresent(string button, int present)
        {
            Login();
            Run("call PlayerInfoView." + button);
            Assert.Equal(present, PlayerInfoModel.getInstance().getPresentType());
            Assert.True(View.activityView.activeSelf);
        }

        [Fact]
        public void BallTabOfflineSaysTheNetworkIsDown()
        {
            Login();
            // Reachability drops only after login, so only the ball tab sees the offline state,
            // and it leaves its panel closed.
            Application.internetReachability = NetworkReachability.NotReachable;
            Run("call PlayerInfoView.OnBallClick");
            Assert.Equal("网络连接不上，请检查网络连接！", Script<ShowMessage>().lblMessage.text);
            Assert.False(View.ballWidget.activeSelf);
        }

        [Fact]
        public void EnoughExperienceRaisesTheLevelAndSavesIt()
        {
            Login();
            // With 150 experience, 100 goes into the level-up: the lobby shows LV:2 and the file
            // keeps 50.
            PlayerInfoModel.getInstance().setHaveExp(150);
            Run("call PlayerInfoView.OnShowCoin", "wait 1");
            Assert.Equal("LV:2", View.playerlevel.text);
            Assert.Contains("\"LocalLevel\":2", DataFile("PlayerInfoConfig.json"));
            Assert.Contains("\"LocalHaveExp\":50", DataFile("PlayerInfoConfig.json"));
        }

        [Fact]
        public void StaminaRegeneratesOneEveryThreeMinutesSinceTheRecordedTime()
        {
            // 400 s is two full 180 s periods plus 40 s, so stamina 2 becomes 4.
            PreviousRun(400, 2);
            Login();
            Assert.Equal(new[] { "tili1", "tili1", "tili1", "tili1", "tili2" }, StaminaSprites);
            TourGameModel.getInstance().setDownTime(1);   // as after a match, when the countdown shows
            Run("wait 1");
            // The pattern accepts any countdown from 0:30 through 0:49.
            Assert.Matches("^0:[34][0-9]$", View.leftTimeLabel.text);

            // the game counts from the clock: frames run faster than it, so put the record 3 minutes back
            LoginHandlerModel.getInstance().setPlayerInfoleftTime((ConfigHelper.GetTimeIntStamp() - 181).ToString());
            // After 45 waited seconds the fifth point is restored. At the cap of five, the
            // countdown label is emptied and 5 is saved.
            Run("wait 45");
            Assert.All(StaminaSprites, s => Assert.Equal("tili1", s));
            Assert.Equal("", View.leftTimeLabel.text);
            Assert.Contains("\"LocalStrengLeft\":5", DataFile("PlayerInfoConfig.json"));
        }

        /// <summary>
        /// 100 s is under one period, so 2 stays 2. 2000 s holds eleven periods, so 1 would reach
        /// 12 but stops at 5. The Shanghai case repeats the 400 s trace and still gives 4.
        /// </summary>
        [Theory]
        [InlineData(100, 2, 2, null)]
        [InlineData(2000, 1, 5, null)]
        [InlineData(400, 2, 4, "Asia/Shanghai")]   // the record holds Unix time, whatever the device's time zone
        public void StaminaRegenerationNeedsThreeMinutesAndStopsAtFive(int secondsAgo, int stamina, int expected, string timeZone)
        {
            // TZ is restored in finally. The cached zone is cleared both times, so
            // TimeZoneInfo.Local follows the variable and later tests see the earlier zone.
            string zone = Environment.GetEnvironmentVariable("TZ");
            if (timeZone != null) { Environment.SetEnvironmentVariable("TZ", timeZone); TimeZoneInfo.ClearCachedData(); }
            try
            {
                PreviousRun(secondsAgo, stamina);
                Login();
                Assert.Equal(expected, TourGameModel.getInstance().getSurplusChallengeStrengLetf());
            }
            finally { Environment.SetEnvironmentVariable("TZ", zone); TimeZoneInfo.ClearCachedData(); }
        }

        [Fact]
        public void AnOfflineStartRestoresTheSavedLevelAndExperience()
        {
            PreviousRun(0, 5, level: 3, haveExp: 50, localFile: "1");
            // Reachability must be off before Host.Start, so Login() is not used here. The start
            // then reads the local file flagged by "1".
            Application.internetReachability = NetworkReachability.NotReachable;
            Host.Start();
            Run("call LoginView.OnLoginClick", "wait 1");
            Assert.Equal("LV:3", View.playerlevel.text);
            // The saved level and experience pass through unchanged, in the same field order.
            Assert.Contains("\"LocalHaveExp\":50,\"LocalLevel\":3,", DataFile("PlayerInfoConfig.json"));
        }

        /// <summary>
        /// Full stamina refuses the purchase, and 50 coins is below the price. With 3 stamina and
        /// 1000 coins, the player gains one point and pays 100, leaving 4 and 900.
        /// </summary>
        [Theory]
        [InlineData(5, 1000, "体力已满无需购买!", 5, 1000)]
        [InlineData(4, 50, "金币不足请去充值", 4, 50)]
        [InlineData(3, 1000, "体力购买成功!", 4, 900)]
        public void BuyingStaminaNeedsRoomAndAHundredCoins(int stamina, int coins, string message, int staminaAfter, int coinsAfter)
        {
            Login();
            Run("wait 3");   // the lobby's own stamina save (2 s after it opens) is done
            TourGameModel.getInstance().setSurplusChallengeStrengLetf(stamina);
            PlayerInfoModel.getInstance().setMyCoin(coins);
            Run("call PlayerInfoView.OnBuyOpenGameClick", "wait 1");
            Assert.Equal(message, Script<ShowMessage>().lblMessage.text);
            Assert.Equal(staminaAfter, TourGameModel.getInstance().getSurplusChallengeStrengLetf());
            Assert.Equal(coinsAfter, PlayerInfoModel.getInstance().getMyCoin());
            // Only a successful purchase changes the saved file, so only that case checks the
            // coins written there.
            if (staminaAfter > stamina)
                Assert.Contains("{\"LocalCoin\":" + coinsAfter + ",", DataFile("PlayerInfoConfig.json").Replace("\"LocalStrengLeft\":" + staminaAfter, ""));
        }

        [Fact]
        public void PlayerDataIsSentToTheServerWithItsSign()
        {
            Login();
            // Coins and experience are set locally and OnShowCoin sends them. Me reads the
            // server's only user to see that they arrived, with the level still at 1.
            PlayerInfoModel.getInstance().setMyCoin(1234);
            PlayerInfoModel.getInstance().setHaveExp(30);
            Run("call PlayerInfoView.OnShowCoin", "wait 1");
            Assert.Equal(1234, Me.Coin);
            Assert.Equal(30, Me.HaveExp);
            Assert.Equal(1, Me.Level);
        }
    }
}
