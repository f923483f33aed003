/*
 * Plays whole matches in level 2 through Run commands. Tour matches save their result to
 * PlayerInfoConfig.json and the tour file, while ladder matches are recorded and settled by the
 * test server. Goals are forced by calling NetSound.OnTriggerEnter with Player or Enemy. The waits
 * are timed against the match clock, so a state is checked just before and just after the match
 * ends. Several tests seed UserTourConfig.json in Data from the StreamingAssets copy to start at a
 * later stage or round.
 */
using System.IO;
using System.Linq;
using Entity.Response;
using LitJson;
using UnityEngine;
using Xunit;

namespace UnityBall.Tests
{
    /// <summary>Job 20: the match (level 2, MainGame), a tour match saved locally and a ladder match settled by the server.</summary>
    public class MatchTests : GameTest
    {
        /// <summary>
        /// The file is parsed again on every read, so each assertion sees what the game last wrote
        /// rather than an earlier copy.
        /// </summary>
        PlayerInfoConfig SavedPlayer => JsonMapper.ToObject<PlayerInfoConfig>(DataFile("PlayerInfoConfig.json"));

        /// <summary>Logs in and starts the first tour stage (上海站); the match has run about a second: its 3 s countdown is on.</summary>
        void StartTourMatch()
        {
            Login();
            // Each wait lets a view or scene change finish before the next call; the last one
            // covers the load of level 2.
            Run("call PlayerInfoView.OnTourClick", "wait 1", "call TourGameView.OnClick yazhou shanghai", "wait 1",
                "call TourDetialView.OnChampionshipsClick", "wait 4");
            Assert.Equal(2, Application.loadedLevel);
        }

        [Fact]
        public void TourMatchWonIsSavedLocallyAndClosesBackToTheLobby()
        {
            StartTourMatch();
            var game = Script<MainGame>();
            // The 3 s wait lets the countdown end so the goal counts; the 30 s after it still
            // falls before the end, which the following 12 s passes.
            Run("wait 3", "call NetSound.OnTriggerEnter Player", "wait 30");
            Assert.False(game.sp.activeSelf);   // still playing until EndTime
            Run("wait 12");
            Assert.True(game.sl.activeSelf);    // won
            Assert.False(game.sb.activeSelf);
            Assert.Equal("1", game.MyFenshu.text);
            Assert.Equal("0", game.OtherFenshu.text);
            Assert.Equal("20", game.cion.text);  // 上海站 WinGold
            // 1000 starting coins plus the 20 shown for the win gives 1020.
            Assert.Equal(1020, SavedPlayer.LocalCoin);
            // Winning the first round raises the stage's progress from 0 to 1.
            Assert.Equal(1, SavedTour.CourseList[0].MarkSchedule);

            Run("call MainGame.OnBtnCloseView");
            Assert.Equal(1, Application.loadedLevel);
        }

        [Fact]
        public void TourMatchLostAfterDecliningTheOvertimeOfferGoesBackToTheFirstRound()
        {
            StartTourMatch();
            var game = Script<MainGame>();
            // One goal for the other side, then 35 s reaches the end, where a loss brings up the
            // overtime offer instead of the result.
            Run("wait 3", "call NetSound.OnTriggerEnter Enemy", "wait 35");
            Assert.StartsWith("很遗憾，您功亏一篑，将返回1/4回合。", MessageShown);
            // Declining the offer starts a further wait, so the result is still hidden 8 s later
            // and shown 4 s after that.
            Run("call ShowMessage.cancelHandle btnCancel", "wait 8");
            Assert.False(game.sp.activeSelf);   // the 10 s the cancel gives
            Run("wait 4");
            Assert.True(game.sb.activeSelf);    // lost
            Assert.False(game.sl.activeSelf);
            Assert.Equal("0", game.MyFenshu.text);
            Assert.Equal("1", game.OtherFenshu.text);
            Assert.Equal("5", game.cion.text);   // 上海站 LoseGold
            // 1000 plus the 5 coins a loss pays gives 1005.
            Assert.Equal(1005, SavedPlayer.LocalCoin);
            // A lost round sets the stage's progress back to 0.
            Assert.Equal(0, SavedTour.CourseList[0].MarkSchedule);
        }

        [Fact]
        public void RestartFromThePauseMenuPlaysAWholeMatchFromNil()
        {
            StartTourMatch();
            var game = Script<MainGame>();
            // Two goals are scored before pausing; restarting must throw them away.
            Run("wait 3", "call NetSound.OnTriggerEnter Player", "call NetSound.OnTriggerEnter Player", "call MainGame.onPuseClick", "call MainGame.onStartClick");
            Assert.Equal("0", Script<NetSound>().mytext.text);
            // After the restart the countdown runs again, so 4 s pass before the goal that counts.
            Run("wait 4", "call NetSound.OnTriggerEnter Player", "wait 30");
            Assert.False(game.sp.activeSelf);   // still playing
            Run("wait 12");
            Assert.True(game.sl.activeSelf);
            Assert.Equal("1", game.MyFenshu.text);
        }

        [Fact]
        public void OceaniaStagesArePaidAsPromisedAndSavedAsTheStagesPlayed()
        {
            Login();
            var tour = JsonMapper.ToObject<GetTourInfoResponseList>(File.ReadAllText(Application.streamingAssetsPath + "/UserTourConfig.json"));
            // Stage index 9 is opened with two rounds won, so the next match is its final.
            tour.CourseList[9].IsLock = true;   // 堪培拉站 open, two rounds won
            tour.CourseList[9].MarkSchedule = 2;
            File.WriteAllText(Path.Combine(Data, "UserTourConfig.json"), JsonMapper.ToJson(tour));
            Run("call PlayerInfoView.OnTourClick", "wait 1", "call TourGameView.OnClick dayangzhou kanpeila", "call TourDetialView.onShowReward");
            // The stage's reward message shows 190 coins before the match starts.
            Assert.Equal("通关奖励190金币", MessageShown);
            Run("call ShowMessage.okHandle btnOk", "call TourDetialView.OnChampionshipsClick", "wait 7", "call NetSound.OnTriggerEnter Player", "wait 42");
            Assert.True(Script<MainGame>().sl.activeSelf);   // won the final
            Assert.Equal("38", Script<MainGame>().cion.text);
            // 1000 starting coins, 38 for the final and the 190 stage reward give 1228.
            Assert.Equal(1000 + 38 + 190, SavedPlayer.LocalCoin);
            Assert.True(SavedTour.CourseList[9].IsPass);
            Assert.True(SavedTour.CourseList[10].IsLock);   // 纽卡斯尔站 opened

            // The lost match is played on the next stage, which the win just opened, and declining
            // overtime leads to the result.
            Run("call MainGame.OnBtnCloseView", "wait 1", "call PlayerInfoView.OnTourClick", "wait 1", "call TourGameView.OnClick dayangzhou niukasier",
                "call TourDetialView.OnChampionshipsClick", "wait 7", "call NetSound.OnTriggerEnter Enemy", "wait 35", "call ShowMessage.cancelHandle btnCancel", "wait 12");
            Assert.True(Script<MainGame>().sb.activeSelf);   // lost
            Assert.Equal("15", Script<MainGame>().cion.text);
            // 1228 carried over plus 15 for the loss gives 1243.
            Assert.Equal(1228 + 15, SavedPlayer.LocalCoin);
            Assert.Equal(0, SavedTour.CourseList[10].MarkSchedule);
            // The won stage keeps progress 3, while the lost one is back at 0.
            Assert.Equal(3, SavedTour.CourseList[9].MarkSchedule);
        }

        [Fact]
        public void WinningAsiasLastStageMovesOnToOceaniasFirst()
        {
            Login();
            var tour = JsonMapper.ToObject<GetTourInfoResponseList>(File.ReadAllText(Application.streamingAssetsPath + "/UserTourConfig.json"));
            tour.CourseList[8].IsLock = true;   // 迪拜站 open, two rounds won
            tour.CourseList[8].MarkSchedule = 2;
            File.WriteAllText(Path.Combine(Data, "UserTourConfig.json"), JsonMapper.ToJson(tour));
            Run("call PlayerInfoView.OnTourClick", "wait 1", "call TourGameView.OnClick yazhou dibai",
                "call TourDetialView.OnChampionshipsClick", "wait 7", "call NetSound.OnTriggerEnter Player", "wait 42");
            Assert.True(Script<MainGame>().sl.activeSelf);   // won the final
            Assert.True(SavedTour.CourseList[8].IsPass);
            Assert.True(SavedTour.CourseList[9].IsLock);     // 堪培拉站 opened
            // After the move the model's level index is 2 and its mark index 0.
            Assert.Equal(2, TourGameModel.getInstance().getIndexLevel());
            Assert.Equal(0, TourGameModel.getInstance().getIndexMarkId());
        }

        [Fact]
        public void OvertimeOfferBoughtIsUnpaidAndTheMatchGoesOnToItsEnd()
        {
            StartTourMatch();
            var game = Script<MainGame>();
            // Accepting the overtime offer tries a purchase, which fails.
            Run("wait 3", "call NetSound.OnTriggerEnter Enemy", "wait 35", "call ShowMessage.okHandle btnOk", "wait 1");
            Assert.Equal("购买失败", MessageShown);
            // Dismissing the failure lets the match end as a loss, and the stage's progress stays
            // at 0.
            Run("call ShowMessage.okHandle btnOk", "wait 12");
            Assert.True(game.sb.activeSelf);    // lost
            Assert.Equal(0, SavedTour.CourseList[0].MarkSchedule);
        }

        [Fact]
        public void LadderMatchAgainstTheBotIsSettledByTheServer()
        {
            Login();
            // The arena path loads the same match level as a tour, after 3 s.
            Run("call PlayerInfoView.OnArenaClick", "wait 1", "call ArenaView.onStartMatchClick", "wait 3");
            Assert.Equal(2, Application.loadedLevel);
            // The drag from (480,140) to (480,300) and the collision make one shot that misses,
            // which the server records as one shot and one miss.
            Run("wait 4", "touch 480 140 480 300", "call OnRequestball.OnCollisionEnter Player");   // a shot that misses
            for (int i = 0; i < 4; i++) Run("call NetSound.OnTriggerEnter Player");
            // The four goals count 1 + 1 + 1 + 2 = 5.
            Assert.Equal(5, Script<NetSound>().nCount);   // the fourth goal in a row counts two
            var match = Server.State.Matches.Single();
            Assert.Single(match.Shots);
            Assert.Equal(1, match.Misses);
            Assert.Equal(4, match.Goals);

            // The 45 s reach the end, and the server settles the match 5 to 0.
            Run("wait 45");
            Assert.True(match.Settled);
            Assert.Equal(5, match.HomeGoals);
            Assert.Equal(0, match.AwayGoals);
            // 1000 plus the 100 coins shown gives 1100, on the server and in the client model
            // alike.
            Assert.Equal(1100, Me.Coin);
            Assert.Equal(1100, PlayerInfoModel.getInstance().getMyCoin());
            var game = Script<MainGame>();
            Assert.True(game.sl.activeSelf);
            Assert.Equal("5", game.MyFenshu.text);
            Assert.Equal("100", game.cion1.text);
            Assert.Equal("10", game.scoreLabel.text);

            // The doubled experience, 60, is stored by the server and in the local player file.
            Run("call MainGame.OnRequireDoubleExp", "wait 1");
            Assert.Equal(60, Me.HaveExp);
            Assert.Equal(60, SavedPlayer.LocalHaveExp);   // the doubled experience is saved too
        }

        [Fact]
        public void SecondLadderMatchWithoutItsResultClosesItselfAfterItsWait()
        {
            Login();
            // 55 s are enough for the first match to end and show its result.
            Run("call PlayerInfoView.OnArenaClick", "wait 1", "call ArenaView.onStartMatchClick", "wait 55");
            Assert.True(Script<MainGame>().sp.activeSelf);   // the first match's result
            Run("call MainGame.OnBtnCloseView", "wait 1", "call PlayerInfoView.OnArenaClick", "wait 1", "call ArenaView.onStartMatchClick", "wait 3");
            Assert.Equal(2, Application.loadedLevel);
            // The connection drops only after the second match has started.
            Application.internetReachability = NetworkReachability.NotReachable;   // the connection is lost: no result comes
            Run("wait 52");   // the end, then 10 s waiting for the result
            Assert.Equal(2, Application.loadedLevel);   // closing waits its 2 s
            Run("wait 3");
            // Only after the 2 s of closing does the game return to level 1 with no result.
            Assert.Equal(1, Application.loadedLevel);
        }
    }
}
