/*
 * Covers the tour map and the stage screen: which stages are open, buying the next one with coins
 * or being sent to the shop, switching continents, starting a stage that costs stamina, and
 * resetting a finished stage. OpenStage is the shared route from the lobby into one stage. Some
 * tests seed UserTourConfig.json in Data before opening the map, so it shows a stage already
 * played.
 */
using System.IO;
using Entity.Response;
using LitJson;
using UnityEngine;
using Xunit;

namespace UnityBall.Tests
{
    /// <summary>Jobs 18 (tour map, TourGameView) and 19 (tour stage, TourDetialView).</summary>
    public class TourTests : GameTest
    {
        void OpenStage(string continent, string station)
        {
            // The tour map is opened, given 1 s, then the stage is chosen by continent and station
            // key and given another second.
            Run("call PlayerInfoView.OnTourClick", "wait 1", "call TourGameView.OnClick " + continent + " " + station, "wait 1");
        }

        [Fact]
        public void TourMapOpensTheFirstStageAndSellsTheNextOne()
        {
            Login();
            Run("call PlayerInfoView.OnTourClick", "wait 1");
            var map = Script<TourGameView>();
            Assert.True(map.gameObject.activeSelf);
            // An open stage uses its "b" sprite and no overlay, while a locked one shows the lock
            // sprite.
            Assert.Equal("01shanghaib", map.btn1.normalSprite);   // open
            Assert.False(map.sp1.enabled);
            Assert.Equal("suo", map.sp2.spriteName);              // locked

            Run("call TourGameView.OnClick yazhou beijing");
            Assert.Equal("是否花费金币购买此关卡?", MessageShown);
            Run("call ShowMessage.okHandle btnOk");
            Assert.Equal(990, PlayerInfoModel.getInstance().getMyCoin());   // (1 + 1) × 5 coins
            Assert.Equal("990", Script<PlayerInfoView>().playerCoin.text);
            Assert.Equal("02beijingb", map.btn2.normalSprite);
            // Buying opens only stage index 1; index 2 stays locked.
            Assert.True(SavedTour.CourseList[1].IsLock);
            Assert.False(SavedTour.CourseList[2].IsLock);

            Run("call TourGameView.OnClick yazhou taiwan");
            // A stage further on is refused with a message instead of a purchase offer.
            Assert.Equal("对不起，上一关还没有解锁！", MessageShown);

            // Four right clicks step through four continents; four left clicks step back to Asia.
            foreach (var continent in new[] { "大洋洲", "南美洲", "欧洲", "北美洲" })
            {
                Run("call TourGameView.OnRightClick");
                Assert.Equal(continent, map.IndexLabel.text);
            }
            Run("call TourGameView.onLeftClick", "call TourGameView.onLeftClick", "call TourGameView.onLeftClick", "call TourGameView.onLeftClick");
            Assert.Equal("亚洲", map.IndexLabel.text);

            Run("call TourGameView.OnClick yazhou shanghai");
            // Choosing an open stage swaps the map for the stage screen.
            Assert.True(Script<TourDetialView>().gameObject.activeSelf);
            Assert.False(map.gameObject.activeSelf);
        }

        [Fact]
        public void BuyingAStageWithTooFewCoinsOffersTheShop()
        {
            Login();
            // 9 coins is one short of the 10 this purchase costs.
            PlayerInfoModel.getInstance().setMyCoin(9);
            Run("call PlayerInfoView.OnTourClick", "wait 1", "call TourGameView.OnClick yazhou beijing", "call ShowMessage.okHandle btnOk");
            Assert.Equal("金币不足请去充值", MessageShown);
            // Accepting opens the shop, and the coins and the stage's lock are left unchanged.
            Run("call ShowMessage.okHandle btnOk");
            Assert.True(Script<ShopView>().gameObject.activeSelf);
            Assert.Equal(9, PlayerInfoModel.getInstance().getMyCoin());
            Assert.False(TourGameModel.getInstance().getUserTourcourseEntityInfoList()[1].IsLock);
        }

        [Fact]
        public void StartingAStageSpendsStaminaAndLoadsATourMatch()
        {
            Login();
            OpenStage("yazhou", "shanghai");
            var stage = Script<TourDetialView>();
            // A new stage shows round 1/4 and no cup.
            Assert.Equal("1/4", stage.labelMatch.text);
            Assert.Equal("上海站", stage.tiplabel.text);
            Assert.Equal("周广", stage.textList[1].text);   // the first opponent of TourNameConfig.json
            Assert.False(stage.pCupOb.activeSelf);

            Run("call TourDetialView.OnChampionshipsClick", "wait 4");
            Assert.Equal(2, Application.loadedLevel);
            // The tour start leaves game type 1 in the model and stamina 4 in the saved player
            // file.
            Assert.Equal(1, TourGameModel.getInstance().getGameType());
            Assert.Equal(4, JsonMapper.ToObject<PlayerInfoConfig>(DataFile("PlayerInfoConfig.json")).LocalStrengLeft);
        }

        [Fact]
        public void FinishedStageMustBeResetForHundredCoinsAndNoStaminaAsksForMore()
        {
            Login();
            var tour = JsonMapper.ToObject<GetTourInfoResponseList>(File.ReadAllText(Application.streamingAssetsPath + "/UserTourConfig.json"));
            // Oceania's first stage (the tenth) is open and played to its final; Asia's first (same MarkId) is not.
            tour.CourseList[9].IsLock = true;
            // Progress 3 shows as round 4/4 with the cup, and a new start is refused until the
            // stage is reset.
            tour.CourseList[9].MarkSchedule = 3;
            File.WriteAllText(Path.Combine(Data, "UserTourConfig.json"), JsonMapper.ToJson(tour));
            OpenStage("dayangzhou", "kanpeila");
            var stage = Script<TourDetialView>();
            Assert.Equal("4/4", stage.labelMatch.text);
            Assert.True(stage.pCupOb.activeSelf);

            Run("call TourDetialView.OnChampionshipsClick");
            Assert.Equal("本关卡已经通关了，如需继续请重置关卡", MessageShown);
            Run("call TourDetialView.OnAgainChampionshipsClick");
            Assert.Equal("是否进行关卡重置", MessageShown);
            Run("call ShowMessage.okHandle btnOk");
            // The reset costs 100 coins, 1000 down to 900, and sets progress back to 0.
            Assert.Equal(900, PlayerInfoModel.getInstance().getMyCoin());
            Assert.Equal(0, SavedTour.CourseList[9].MarkSchedule);

            // With progress at 0 another reset is refused and the player is told to play.
            Run("call TourDetialView.OnAgainChampionshipsClick");
            Assert.Equal("本关卡无需重置，直接进行比赛", MessageShown);
            // Stamina is set to 0, so starting asks to refill it instead of loading the match.
            TourGameModel.getInstance().setSurplusChallengeStrengLetf(0);
            Run("call TourDetialView.OnChampionshipsClick", "wait 4");
            Assert.Equal("是否补满体力进行比赛？", MessageShown);
            // With stamina at 0, the 4 s wait passes without leaving the lobby.
            Assert.Equal(1, Application.loadedLevel);
            Assert.True(stage.spBtn1.enabled);   // the start button still works once stamina is bought
        }
    }
}
