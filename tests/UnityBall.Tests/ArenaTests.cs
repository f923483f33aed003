using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace UnityBall.Tests
{
    /// <summary>Jobs 10-13: ladder ranking, ladder match-making, week reward, championship.</summary>
    public class ArenaTests : GameTest
    {
        // the server stand-in's week: from Monday
        static DateTime ThisWeek => DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));

        [Fact]
        public void LadderRankingShowsTheSeasonAndTheWeekRank()
        {
            Login();
            Server.State.Users.Add(new User { Name = "高手", Score = 90, Played = 2, Wins = 2 });
            User me = Server.State.Users[0];
            me.Score = 40; me.Played = 4; me.Wins = 1;
            me.Week = ThisWeek; me.WeekScore = 20; me.WeekPlayed = 2; me.WeekWins = 1;

            // Season win rate is 1 win of 4 games, so 25%; the pattern allows a formatted fraction
            // such as "25.00%".
            Run("call PlayerInfoView.OnArenaClick");
            var arena = Script<ArenaView>();
            Assert.True(arena.gameObject.activeSelf);
            Assert.Matches(@"^胜率:25(\.0+)?%$", arena.winRateLabel.text);
            Assert.Equal("积分:40", arena.arenaScoreLabel.text);
            Assert.Equal("排名:2", arena.rankLabel.text);
            // The match time label is expected to show the first day of next month at 00:00.
            Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).ToString("yyyy-MM-dd HH:mm"), arena.matchTimeLabel.text);

            Run("call ArenaView.onWeekRankClick");
            // Week figures: 1 win of 2 games gives 50%, with a week score of 20.
            Assert.Matches(@"^胜率:50(\.0+)?%$", arena.winRateLabel.text);
            Assert.Equal("积分:20", arena.arenaScoreLabel.text);
            Assert.Equal("排名:1", arena.rankLabel.text);
            Assert.True(arena.spRank2.activeSelf);

            // Switching back shows the season rank again.
            Run("call ArenaView.onCurrentRankClick");
            Assert.Equal("排名:2", arena.rankLabel.text);
        }

        [Fact]
        public void PlayerWithoutLadderGamesRanksAfterOneThousand()
        {
            Login();
            Run("call PlayerInfoView.OnArenaClick");
            // With no ladder games at all, the rank label shows the fixed text for ranks beyond
            // 1000 instead of a number.
            Assert.Equal("排名：1000名之后", Script<ArenaView>().rankLabel.text);
        }

        [Fact]
        public void LadderMatchMakingFindsTheBotAndStartsALadderMatch()
        {
            Login();
            // After match-making and two waits, level 2 is loaded, and exactly one match exists,
            // of MatchType 1, whose id the model now holds.
            Run("call PlayerInfoView.OnArenaClick", "call ArenaView.onStartMatchClick", "wait 2");
            Assert.Equal(2, Application.loadedLevel);
            Match match = Server.State.Matches.Single();
            Assert.Equal(1, match.MatchType);
            Assert.Equal(match.Id, PlayerInfoModel.getInstance().getCurrentMatchId());
            Assert.NotEqual(GameServerHost.BotName, PlayerInfoModel.getInstance().getAwayName()); // the bot gets a random name
            // A ladder match leaves the tour game type at 0.
            Assert.Equal(0, TourGameModel.getInstance().getGameType());
        }

        [Fact]
        public void CancelledMatchMakingStartsNoMatch()
        {
            Login();
            string printed = Run("call PlayerInfoView.OnArenaClick", "call ArenaView.onStartMatchClick", "call ArenaView.onCandleMatchClick", "wait 3");
            Assert.DoesNotContain("1s 更新 请求", printed);   // polling stopped with the cancel
            // The cancel keeps level 1 loaded, leaves no match or queue entry on the server, and
            // shows the start button again.
            Assert.Equal(1, Application.loadedLevel);
            Assert.Empty(Server.State.Matches);
            Assert.Empty(Server.State.Queue);
            Assert.True(Script<ArenaView>().startBtn.activeSelf);
        }

        [Fact]
        public void WeekRewardOfRankSevenIsClaimedOnce()
        {
            Login();
            WeekPrize prize = Server.State.AddPrize(Me, 7);
            // Rank 7 lights the fourth button and rank 2 the second, so buttons 1 and 3
            // (zero-based) are active.
            Server.State.AddPrize(Me, 2);   // a second week's prize, of another bracket: both buttons show
            Run("call PlayerInfoView.OnArenaClick", "call ArenaView.onMatchRewardClick");
            var reward = Script<LadderRewardView>();
            Assert.True(reward.gameObject.activeSelf);
            Assert.Equal(new[] { false, true, false, true, false, false }, reward.getButtons.Select(b => b.activeSelf));

            // get4 claims the rank-7 prize. The 2000 coins show in the model, on the coin label
            // and, checked after the second claim, on the server user.
            Run("call LadderRewardView.onRequireReward get4");
            Assert.Equal("领取成功", MessageShown);
            Assert.True(prize.Received);
            Assert.Equal(2000, PlayerInfoModel.getInstance().getMyCoin());
            Assert.Equal("2000", Script<PlayerInfoView>().playerCoin.text);

            // Claiming the same button again is refused, and the coin count stays 2000.
            Run("call LadderRewardView.onRequireReward get4");
            Assert.Equal("奖励不存在或已领取", MessageShown);
            Assert.Equal(2000, Me.Coin);
        }

        [Fact]
        public void ClosedWeekGivesAPrizeAtTheWeekRankClaimedOnce()
        {
            Login();
            User me = Me;
            // My week score of 10 is below the other user's 30, so closing the week gives me the
            // rank-2 prize.
            me.WeekScore = 10; me.WeekPlayed = 1; me.WeekWins = 1;
            Server.State.Users.Add(new User { Name = "高手", WeekScore = 30, WeekPlayed = 3 });
            Run("call PlayerInfoView.OnArenaClick", "call ArenaView.onMatchRewardClick");
            var reward = Script<LadderRewardView>();
            Assert.DoesNotContain(reward.getButtons, b => b.activeSelf); // no prize yet: uwp without List

            Run("call LadderRewardView.onCloseClick");
            Server.CloseWeek();
            // CloseWeek zeroes my week score, games and wins.
            Assert.Equal(0, me.WeekScore + me.WeekPlayed + me.WeekWins);
            Run("call ArenaView.onMatchRewardClick");
            // Only the second button, the one for rank 2, is active.
            Assert.Equal(new[] { false, true, false, false, false, false }, reward.getButtons.Select(b => b.activeSelf));

            Run("call LadderRewardView.onRequireReward get2");
            Assert.Equal("领取成功", MessageShown);
            // The rank-2 claim brings my coins to 4000, on the server and on the label.
            Assert.Equal(4000, me.Coin);
            Assert.Equal("4000", Script<PlayerInfoView>().playerCoin.text);

            Run("call LadderRewardView.onCloseClick", "call ArenaView.onMatchRewardClick");
            Assert.DoesNotContain(reward.getButtons, b => b.activeSelf);   // claimed once
        }

        [Fact]
        public void ChampionshipOpensTheBracketAndStartsANonTourMatch()
        {
            Login();
            Me.Name = "小明";
            // The name is set both on the server user and in the model, and the bracket's first
            // slot is expected to show it.
            PlayerInfoModel.getInstance().setPlayerName("小明");
            Run("call PlayerInfoView.OnChampionshipsClick");
            var competition = Script<CompetitionView>();
            Assert.True(competition.gameObject.activeSelf);
            // The bracket starts at the round shown as "1/8".
            Assert.Equal("1/8", competition.labelMatch.text);
            Assert.Equal("小明", competition.text1.text);

            // Championship match-making loads level 2 with a MatchType 2 match, the model's match
            // type follows it, and the tour game type stays 0.
            Run("call CompetitionView.OnChampionshipsClick", "wait 2");
            Assert.Equal(2, Application.loadedLevel);
            Assert.Equal(2, Server.State.Matches.Single().MatchType);
            Assert.Equal(2, PlayerInfoModel.getInstance().getMatchType());
            Assert.Equal(0, TourGameModel.getInstance().getGameType());

            // The commands play the match through, close the game view and reopen the
            // championship. The bracket then shows "1/4", with the name in slots 1 and 8 of
            // textList.
            Run("wait 4", "call NetSound.OnTriggerEnter Player", "wait 45", "call MainGame.OnBtnCloseView", "wait 1", "call PlayerInfoView.OnChampionshipsClick");
            competition = Script<CompetitionView>();
            Assert.Equal("1/4", competition.labelMatch.text);
            Assert.Equal("小明", competition.textList[1].text);   // the round played, in the bracket
            Assert.Equal("小明", competition.textList[8].text);
        }

        [Fact]
        public void ChampionshipWithoutANameOpensTheNameBox()
        {
            Login();
            // No name is set in this test. The name section is hidden first so the click can be
            // seen to open it, while the competition view stays hidden.
            Script<PlayerInfoView>().playerNameSect.SetActive(false);
            Run("call PlayerInfoView.OnChampionshipsClick");
            Assert.True(Script<PlayerInfoView>().playerNameSect.activeSelf);
            Assert.False(Script<CompetitionView>().gameObject.activeSelf);
        }

        [Fact]
        public void CancelledChampionshipMatchMakingStartsNoMatch()
        {
            Login();
            Me.Name = "小明";
            Run("call PlayerInfoView.OnChampionshipsClick", "call CompetitionView.OnChampionshipsClick",
                "call CompetitionView.OnCancleChampionshipsClick", "wait 3");
            // The cancel keeps level 1 loaded, leaves no match, and shows Btn1 again.
            Assert.Equal(1, Application.loadedLevel);
            Assert.Empty(Server.State.Matches);
            Assert.True(Script<CompetitionView>().Btn1.activeSelf);
        }
    }
}
