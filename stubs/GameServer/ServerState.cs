// Stand-in of the game's HTTP server (not the real one): the in-memory state, readable and editable by tests.
using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>Everything the stand-in knows. Lock it (lock (state)) when touching it while the host runs.</summary>
    public class ServerState
    {
        public int StartCoin = 1000;
        public List<User> Users = new List<User>();
        public Dictionary<string, User> Sessions = new Dictionary<string, User>();
        /// <summary>Queued users: user id → match type (1 ladder, 2 championship).</summary>
        public Dictionary<Guid, int> Queue = new Dictionary<Guid, int>();
        public List<Match> Matches = new List<Match>();
        public List<WeekPrize> Prizes = new List<WeekPrize>();
        /// <summary>The ladder week open now (its Monday); when the week turns it closes.</summary>
        public DateTime Week;
        /// <summary>Exchange codes → gold; a code redeems once.</summary>
        public Dictionary<string, int> Codes = new Dictionary<string, int> { { "UNITYBALL100", 100 }, { "UNITYBALL500", 500 }, { "WELCOME2000", 2000 } };
        public HashSet<string> UsedCodes = new HashSet<string>();

        public User FindAccount(string account) { return Users.Find(u => u.Account == account || u.BoundAccount == account); }

        public WeekPrize AddPrize(User user, int rank)
        {
            var p = new WeekPrize { Idx = Prizes.Count + 1, UserId = user.Id, Rank = rank };
            Prizes.Add(p);
            return p;
        }
    }

    public class User
    {
        public Guid Id = Guid.NewGuid();
        public string Account, Password, Name = "";
        public string BoundAccount, BoundPassword;   // from User/u, beside the device account
        public int Coin, Level = 1, HaveExp, VipLevel;
        public bool IsSendNew, IsSendMysterious, IsDouble3, IsDouble4, IsDouble5;
        public List<Ball> Balls = new List<Ball>();
        // ladder (season) and this week's ladder
        public int Score, Wins, Played;
        public DateTime Week;
        public int WeekScore, WeekWins, WeekPlayed;
        // championship run: Status = round reached (1 = 1/8, 2 = 1/4, 3 = 1/2, 4 = champion)
        public int TrophyStatus = 1;
        public bool TrophyOver;
        public List<Course> TrophyCourses = new List<Course>();
    }

    /// <summary>Status: 0 not owned, 1 owned and in use, 2 owned.</summary>
    public class Ball
    {
        public int BallId, Level = 1, Status;
    }

    public class Course
    {
        public int MatchType;
        public string AwayName, HomeName, WinName;
    }

    public class Match
    {
        public Guid Id = Guid.NewGuid();
        public int MatchType;
        public Guid HomeUserId, AwayUserId;   // the player is home, the bot away
        public string HomeName, AwayName;
        public int HomeBallId, AwayBallId, HomeBallAccurate, AwayBallAccurate;
        public DateTime StartTime;
        public int EndTime;                   // seconds
        public int Goals, Misses;             // the player's, from Match/goals
        public List<Shot> Shots = new List<Shot>();
        public bool Ended;                    // Match/end received
        public bool Settled, ExpDoubled;
        public int HomeGoals, AwayGoals, Coin, Exp, Score;
    }

    public class Shot
    {
        public Guid UserId;
        public int Idx, StartPoint, Goal;
        public float X, Y, Z;
    }

    public class WeekPrize
    {
        public int Idx, Rank;
        public Guid UserId;
        public bool Received;
    }
}
