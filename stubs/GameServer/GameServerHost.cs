// Stand-in of the game's HTTP server (not the real one): HttpListener on 127.0.0.1, state in memory, answers computed from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace GameServer
{
    public class GameServerHost : IDisposable
    {
        // values of Entity.Enums.MessageCode (src/Client_Unity3D/Assets/Scripts/Enum/MessageCode.cs); not linked so that
        // a test referencing both this program and the game sees a single MessageCode type
        const int USER_NOT_EXIST = 1, PASSWORD_ERROR = 2, ACCOUNT_EXIST = 3, NOT_LOGIN = 4, NO_NAME = 5, COIN_NOT_ENOUGH = 6,
            BALL_NOT_OWNED = 8, BALL_LEVEL_LOCK = 9, BALL_OWNED = 10, BALL_MAX_LEVEL = 11, EXCHANGE_CODE_INVALID = 12,
            EXCHANGE_CODE_USED = 13, SIGN_ERROR = 14, NOT_IN_MATCH = 15, MATCH_NOT_EXIST = 18, PRIZE_NOT_EXIST = 19,
            GOODS_NOT_EXIST = 20, PARAM_ERROR = 21, EXP_ALREADY_DOUBLE = 22;

        public const string BotName = "[Im Bot]";
        public const int MatchSeconds = 44, StartDelaySeconds = 3, MaxBallLevel = 20, MaxSpeed = 100, MaxAccurate = 40000;
        // by ball id 1..8; ball 8 (the ladder champion's) is not for sale
        static readonly int[] LockLevels = { 0, 1, 5, 8, 20, 1, 1, 1, 1 };
        static readonly int[] Prices = { 0, 0, 1000, 2000, 5000, 3000, 4000, 6000, 0 };
        static readonly int[] BaseSpeeds = { 0, 40, 45, 50, 60, 55, 55, 60, 65 };
        static readonly int[] BaseAccurates = { 0, 10000, 12000, 14000, 18000, 15000, 16000, 17000, 20000 };

        readonly HttpListener _listener = new HttpListener();
        Thread _thread;

        public ServerState State { get; } = new ServerState();
        public int Port { get; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
        /// <summary>Folder served under /Assets/ and listed by Config/v.</summary>
        public string AssetsFolder { get; set; } = FindAssetsFolder();

        public GameServerHost(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            _listener.Prefixes.Add(Url);
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
            _thread.Start();
        }

        public void Dispose()
        {
            if (_listener.IsListening) _listener.Stop();
            _listener.Close();
            _thread?.Join(2000);
        }

        /// <summary>Exp a player needs to go from this level to the next (PlayerExpConfig.json's List[level].Exp).</summary>
        public static int ExpFor(int level) { return 100 * level; }

        /// <summary>The client's PlayerInfoView.Md5: MD5 of the UTF-8 text, each byte as unpadded upper-case hex.</summary>
        public static string Md5(string text)
        {
            var sb = new StringBuilder();
            foreach (byte b in MD5.HashData(Encoding.UTF8.GetBytes(text))) sb.Append(b.ToString("X"));
            return sb.ToString();
        }

        static string FindAssetsFolder()
        {
            string local = Path.Combine(AppContext.BaseDirectory, "Assets");
            if (Directory.Exists(local)) return local;
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string p = Path.Combine(d.FullName, "stubs", "GameServer", "Assets");
                    if (Directory.Exists(p)) return p;
                }
            return local;
        }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; } // stopped
                try { Serve(ctx); }
                catch (Exception e)
                {
                    try { Write(ctx.Response, 500, "text/plain", Encoding.UTF8.GetBytes(e.ToString())); } catch (Exception) { }
                }
            }
        }

        static void Write(HttpListenerResponse res, int status, string type, byte[] body)
        {
            res.StatusCode = status;
            res.ContentType = type;
            res.ContentLength64 = body.Length;
            res.OutputStream.Write(body, 0, body.Length);
            res.Close();
        }

        void Serve(HttpListenerContext ctx)
        {
            string raw = ctx.Request.RawUrl ?? "/";
            int qi = raw.IndexOf('?');
            string path = (qi < 0 ? raw : raw.Substring(0, qi)).TrimStart('/');
            var q = new Dictionary<string, string>();
            if (qi >= 0)
                foreach (string pair in raw.Substring(qi + 1).Split('&'))
                {
                    if (pair.Length == 0) continue;
                    int e = pair.IndexOf('=');
                    string k = Unescape(e < 0 ? pair : pair.Substring(0, e));
                    q[k] = e < 0 ? "" : Unescape(pair.Substring(e + 1));
                }

            if (path.StartsWith("Assets/"))
            {
                string file = Path.Combine(AssetsFolder, Path.GetFileName(Uri.UnescapeDataString(path.Substring(7))));
                if (File.Exists(file)) Write(ctx.Response, 200, "application/octet-stream", File.ReadAllBytes(file));
                else Write(ctx.Response, 404, "text/plain", Encoding.UTF8.GetBytes("Not Found"));
                return;
            }

            string token = null;
            string cookie = ctx.Request.Headers["Cookie"];
            if (cookie != null)
                foreach (string part in cookie.Split(';'))
                {
                    string p = part.Trim();
                    if (p.StartsWith("session=")) token = p.Substring(8);
                }

            object answer;
            string newSession = null;
            lock (State)
            {
                User user = null;
                if (token != null) State.Sessions.TryGetValue(token, out user);
                answer = Handle(path, new Query(q), user, ref newSession);
            }
            if (answer == null)
            {
                Write(ctx.Response, 404, "text/plain", Encoding.UTF8.GetBytes("Not Found"));
                return;
            }
            if (newSession != null) ctx.Response.Headers.Add("Set-Cookie", "session=" + newSession + "; path=/");
            Write(ctx.Response, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer)));
        }

        static string Unescape(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }

        class Query
        {
            readonly Dictionary<string, string> _q;
            public Query(Dictionary<string, string> q) { _q = q; }
            public string S(string key) { string v; return _q.TryGetValue(key, out v) ? v : null; }
            public int I(string key, int def) { int v; return int.TryParse(S(key), out v) ? v : def; }
            public Guid G(string key) { Guid v; return Guid.TryParse(S(key), out v) ? v : Guid.Empty; }
        }

        static object Fail(int code) { return new { Code = code }; }
        static readonly object Ok = new { Code = 0 };

        // null = 404
        object Handle(string path, Query q, User user, ref string newSession)
        {
            if (State.Week != WeekStart()) CloseWeek();
            switch (path)
            {
                case "User/a":
                {
                    string a = q.S("a") ?? "";
                    User u = State.FindAccount(a);
                    if (u == null) return Fail(USER_NOT_EXIST);
                    if ((u.Account == a ? u.Password : u.BoundPassword) != q.S("p")) return Fail(PASSWORD_ERROR);
                    newSession = NewSession(u);
                    return Ok;
                }
                case "User/b":
                {
                    string a = q.S("a");
                    if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(q.S("p"))) return Fail(PARAM_ERROR);
                    if (State.FindAccount(a) != null) return Fail(ACCOUNT_EXIST);
                    var u = new User { Account = a, Password = q.S("p"), Coin = State.StartCoin };
                    for (int i = 1; i <= 8; i++) u.Balls.Add(new Ball { BallId = i, Status = i == 1 ? 1 : 0 });
                    State.Users.Add(u);
                    newSession = NewSession(u);
                    return new { Code = 0, UserInfo = UserInfo(u) };
                }
                case "User/c":
                {
                    string a = q.S("account");
                    User u = a != null ? State.FindAccount(a) : user;
                    if (u == null) return Fail(a != null ? USER_NOT_EXIST : NOT_LOGIN);
                    return new { Code = 0, UserInfo = UserInfo(u) };
                }
                case "Config/v":
                {
                    // the GameMenu bundles: LoginView.assetbundle is fetched by the login scene itself (XMLRAndW.loadasset)
                    var list = Directory.Exists(AssetsFolder)
                        ? Directory.GetFiles(AssetsFolder, "GameMenu*.assetbundle").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal)
                            .Select(n => new { FileName = n, Versions = 1m, ZipPatch = "Assets/" + n }).ToList()
                        : null;
                    return new { Code = 0, List = list ?? Enumerable.Empty<object>() };
                }
            }
            if (!IsKnown(path)) return null;
            if (user == null) return Fail(NOT_LOGIN);
            switch (path)
            {
                case "User/s":
                {
                    // the client escapes the name itself before RequestParameter escapes it again
                    string n = q.S("n") == null ? "" : Uri.UnescapeDataString(q.S("n"));
                    if (n.Trim().Length == 0) return Fail(PARAM_ERROR);
                    user.Name = n;
                    return Ok;
                }
                case "User/d": return new { Code = 0, List = user.Balls.Select(BallInfo).ToList() };
                case "User/e":
                {
                    Ball b = user.Balls.Find(x => x.BallId == q.I("a", 0));
                    if (b == null) return Fail(PARAM_ERROR);
                    if (b.Status != 0) return Fail(BALL_OWNED);
                    if (Prices[b.BallId] == 0) return Fail(GOODS_NOT_EXIST);
                    if (LockLevels[b.BallId] > user.Level) return Fail(BALL_LEVEL_LOCK);
                    if (user.Coin < Prices[b.BallId]) return Fail(COIN_NOT_ENOUGH);
                    user.Coin -= Prices[b.BallId];
                    b.Status = 2;
                    return BallsAnswer(user);
                }
                case "User/f":
                {
                    Ball b = user.Balls.Find(x => x.BallId == q.I("a", 0));
                    if (b == null) return Fail(PARAM_ERROR);
                    if (b.Status == 0) return Fail(BALL_NOT_OWNED);
                    if (b.Level >= MaxBallLevel) return Fail(BALL_MAX_LEVEL);
                    bool paid = q.I("ismaxlevel", 0) == 1;   // one-click max level: paid through billing, not in coins
                    int to = paid ? MaxBallLevel : b.Level + 1, cost = paid ? 0 : UpgradeCost(b.Level);
                    if (user.Coin < cost) return Fail(COIN_NOT_ENOUGH);
                    user.Coin -= cost;
                    b.Level = to;
                    return BallsAnswer(user);
                }
                case "User/set":
                {
                    Ball b = user.Balls.Find(x => x.BallId == q.I("i", 0));
                    if (b == null) return Fail(PARAM_ERROR);
                    if (b.Status == 0) return Fail(BALL_NOT_OWNED);
                    foreach (Ball x in user.Balls) if (x.Status == 1) x.Status = 2;
                    b.Status = 1;
                    return BallsAnswer(user);
                }
                case "User/ex":
                {
                    string code = (q.S("e") ?? "").Trim();
                    int gold;
                    if (!State.Codes.TryGetValue(code, out gold)) return Fail(EXCHANGE_CODE_INVALID);
                    if (!State.UsedCodes.Add(code)) return Fail(EXCHANGE_CODE_USED);
                    user.Coin += gold;
                    return new { Code = 0, Gold = gold, SumGold = user.Coin };
                }
                case "User/u":
                {
                    string a = q.S("a");
                    if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(q.S("p"))) return Fail(PARAM_ERROR);
                    User other = State.FindAccount(a);
                    if (other != null && other != user) return Fail(ACCOUNT_EXIST);
                    user.BoundAccount = a;
                    user.BoundPassword = q.S("p");
                    if (!string.IsNullOrEmpty(q.S("n"))) user.Name = q.S("n");
                    return new { Code = 0, UserInfo = UserInfo(user) };
                }
                case "User/ua":
                {
                    string l = q.S("l"), c = q.S("c"), he = q.S("he");
                    int li, ci, hi;
                    if (!int.TryParse(l, out li) || !int.TryParse(c, out ci) || !int.TryParse(he, out hi)) return Fail(PARAM_ERROR);
                    if (q.S("sign") != Md5("l=" + l + "&c=" + c + "&he=" + he)) return Fail(SIGN_ERROR);
                    user.Level = li;
                    user.Coin = ci;
                    user.HaveExp = hi;
                    return Ok;
                }
                case "Match/a":
                {
                    int t = q.I("t", 0);
                    if (t != 1 && t != 2) return Fail(PARAM_ERROR);
                    if (t == 2 && user.TrophyOver)
                    {
                        user.TrophyOver = false;
                        user.TrophyStatus = 1;
                        user.TrophyCourses.Clear();
                    }
                    State.Queue[user.Id] = t;
                    return Ok;
                }
                case "Match/b":
                    State.Queue.Remove(user.Id);
                    return Ok;
                case "PollMessage/a":
                {
                    int t;
                    if (!State.Queue.TryGetValue(user.Id, out t) || t != q.I("m", 0))
                        return new { Code = 0, MatchList = new object[0] };
                    State.Queue.Remove(user.Id);
                    Ball ball = user.Balls.Find(x => x.Status == 1) ?? user.Balls[0];
                    var m = new Match
                    {
                        MatchType = t, HomeUserId = user.Id, AwayUserId = Guid.NewGuid(), HomeName = user.Name, AwayName = BotName,
                        HomeBallId = ball.BallId, AwayBallId = ball.BallId, HomeBallAccurate = Accurate(ball), AwayBallAccurate = Accurate(ball),
                        StartTime = DateTime.Now.AddSeconds(StartDelaySeconds), EndTime = MatchSeconds
                    };
                    State.Matches.Add(m);
                    return new { Code = 0, MatchList = new[] { new { MatchType = t, MatchId = m.Id, RivalIsBot = 1, RivalId = m.AwayUserId, UserId = user.Id } } };
                }
                case "PollMessage/b":
                {
                    Match m = MatchOf(user, q);
                    if (m == null) return Fail(NOT_IN_MATCH);
                    return new
                    {
                        Code = 0,
                        MatchList = m.Shots.Where(s => s.UserId != user.Id).Select(s => new
                        { DroppointX = s.X, DroppointY = s.Y, DroppointZ = s.Z, s.Idx, MatchId = m.Id, s.StartPoint, s.UserId }).ToList()
                    };
                }
                case "Match/f":
                {
                    Match m = MatchOf(user, q);
                    if (m == null) return Fail(MATCH_NOT_EXIST);
                    int status = m.Settled ? 3 : DateTime.Now < m.StartTime ? 1 : 2;
                    return new
                    {
                        Code = 0,
                        Entity = new
                        {
                            m.AwayUserId, m.HomeUserId, m.EndTime, Status = status, m.MatchType, m.StartTime, m.HomeName, m.AwayName,
                            m.HomeBallId, m.AwayBallId, m.HomeBallAccurate, m.AwayBallAccurate
                        }
                    };
                }
                case "Match/goals":
                {
                    Match m = MatchOf(user, q);
                    if (m == null || m.Settled) return Fail(NOT_IN_MATCH);
                    if (q.I("g", 0) == 1) m.Goals++; else m.Misses++;
                    return Ok;
                }
                case "Match/e":
                {
                    Match m = MatchOf(user, q);
                    if (m == null || m.Settled) return Fail(NOT_IN_MATCH);
                    float x, y, z;
                    float.TryParse(q.S("x"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x);
                    float.TryParse(q.S("y"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y);
                    float.TryParse(q.S("z"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out z);
                    m.Shots.Add(new Shot { UserId = user.Id, Idx = q.I("i", 0), StartPoint = q.I("s", 0), Goal = q.I("g", 0), X = x, Y = y, Z = z });
                    return Ok;
                }
                case "Match/end":
                {
                    Match m = MatchOf(user, q);
                    if (m == null) return Fail(NOT_IN_MATCH);
                    m.Ended = true;
                    return Ok;
                }
                case "Match/h":
                {
                    Match m = MatchOf(user, q);
                    if (m == null) return Fail(MATCH_NOT_EXIST);
                    if (m.Settled) return Fail(NOT_IN_MATCH);
                    Settle(user, m, q.I("h", 0), q.I("a", 0));
                    return Result(user, m);
                }
                case "Match/g":
                {
                    Match m = MatchOf(user, q);
                    if (m == null) return Fail(MATCH_NOT_EXIST);
                    if (!m.Settled) return Fail(NOT_IN_MATCH);
                    return Result(user, m);
                }
                case "Match/doubleexp":
                {
                    Match m = MatchOf(user, q);
                    if (m == null || !m.Settled) return Fail(MATCH_NOT_EXIST);
                    if (m.ExpDoubled) return Fail(EXP_ALREADY_DOUBLE);
                    m.ExpDoubled = true;
                    user.HaveExp += m.Exp;
                    m.Exp *= 2;
                    return new { Code = 0, Coin = user.Coin, user.Level, user.HaveExp, SumExp = ExpFor(user.Level) };
                }
                case "Match/d":
                case "Match/maxrank":
                {
                    bool week = path == "Match/maxrank";
                    DateTime thisWeek = WeekStart();
                    Func<User, int> score = u => week ? u.WeekScore : u.Score;
                    Func<User, decimal> rate = u => week ? Rate(u.WeekWins, u.WeekPlayed) : Rate(u.Wins, u.Played);
                    var ranked = State.Users.Where(u => week ? u.Week == thisWeek && u.WeekPlayed > 0 : u.Played > 0)
                        .OrderByDescending(score).ThenBy(u => u.Name, StringComparer.Ordinal).ToList();
                    int s = q.I("s", 1), e = q.I("e", 100), mine = ranked.IndexOf(user) + 1;
                    var list = new List<object>();
                    for (int r = Math.Max(s, 1); r <= Math.Min(e, ranked.Count); r++)
                        list.Add(new { ranked[r - 1].Name, Rank = r, Score = score(ranked[r - 1]), WinRate = rate(ranked[r - 1]) });
                    bool inWeek = !week || user.Week == thisWeek;
                    DateTime seasonEnd = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1);
                    return new
                    {
                        Code = 0, List = list,
                        MyRank = new { user.Name, Rank = mine > 0 && mine <= 1000 ? mine : -1, Score = inWeek ? score(user) : 0, WinRate = inWeek ? rate(user) : 0m },
                        SeasonEndTime = (week ? thisWeek.AddDays(7) : seasonEnd).ToString("yyyy-MM-dd HH:mm")
                    };
                }
                case "Match/uwp":
                {
                    var list = State.Prizes.Where(p => p.UserId == user.Id && !p.Received).Select(p => new { p.Idx, p.Rank }).ToList();
                    return new { Code = 0, List = list.Count > 0 ? list : null };
                }
                case "Match/rwp":
                {
                    WeekPrize p = State.Prizes.Find(x => x.Idx == q.I("recordid", 0) && x.UserId == user.Id && !x.Received);
                    if (p == null) return Fail(PRIZE_NOT_EXIST);
                    p.Received = true;
                    user.Coin += p.Rank == 1 ? 5000 : p.Rank == 2 ? 3000 : p.Rank == 3 ? 2000 : p.Rank <= 10 ? 1000 : p.Rank <= 50 ? 500 : 200;
                    return new { Code = 0, Coin = user.Coin, Exp = user.HaveExp };
                }
                case "Match/i":
                    if (string.IsNullOrEmpty(user.Name)) return Fail(NO_NAME);
                    return new
                    {
                        Code = 0, Status = user.TrophyStatus,
                        MyCourse = user.TrophyCourses.Select(c => new { c.MatchType, c.AwayName, c.HomeName, c.WinName }).ToList()
                    };
                case "Shop/buy":
                {
                    int i = q.I("i", 0);
                    bool ballGiven = false;
                    if (i == 6 && !user.IsSendNew) // 新手礼包: coins and the lava ball
                    {
                        user.IsSendNew = true;
                        user.Coin += 2000;
                        Ball b = user.Balls.Find(x => x.BallId == 5);
                        if (b.Status == 0) { b.Status = 2; ballGiven = true; }
                    }
                    else if (i == 9 && !user.IsSendMysterious) // 神秘礼包: coins
                    {
                        user.IsSendMysterious = true;
                        user.Coin += 1000;
                    }
                    else return Fail(GOODS_NOT_EXIST);
                    return new
                    {
                        Code = 0, SumCoin = user.Coin, user.IsDouble3, user.IsDouble4, user.IsDouble5, user.IsSendMysterious, user.IsSendNew,
                        IsRequesBall = ballGiven
                    };
                }
            }
            return null;
        }

        static bool IsKnown(string path)
        {
            switch (path)
            {
                case "User/s": case "User/d": case "User/e": case "User/f": case "User/set": case "User/ex": case "User/u": case "User/ua":
                case "Match/a": case "Match/b": case "Match/f": case "Match/goals": case "Match/e": case "Match/end": case "Match/h":
                case "Match/g": case "Match/doubleexp": case "Match/d": case "Match/maxrank": case "Match/uwp": case "Match/rwp":
                case "Match/i": case "PollMessage/a": case "PollMessage/b": case "Shop/buy":
                    return true;
            }
            return false;
        }

        string NewSession(User u)
        {
            string token = Guid.NewGuid().ToString("N");
            State.Sessions[token] = u;
            return token;
        }

        Match MatchOf(User user, Query q)
        {
            Guid id = q.G("m");
            return State.Matches.Find(m => m.Id == id && (m.HomeUserId == user.Id || m.AwayUserId == user.Id));
        }

        static object UserInfo(User u)
        {
            return new
            {
                u.Name, u.Coin, Exp = u.HaveExp, u.Level, u.VipLevel, ServerTimeTick = DateTime.Now,
                IsSendMysterious = u.IsSendMysterious ? 1 : 0, IsSendNew = u.IsSendNew ? 1 : 0,
                IsDouble3 = u.IsDouble3 ? 1 : 0, IsDouble4 = u.IsDouble4 ? 1 : 0, IsDouble5 = u.IsDouble5 ? 1 : 0,
                UserId = u.Id, SumExp = ExpFor(u.Level), u.HaveExp
            };
        }

        static int UpgradeCost(int level) { return 100 * level; }
        static int Accurate(Ball b) { return Math.Min(MaxAccurate, BaseAccurates[b.BallId] + 1000 * (b.Level - 1)); }

        static object BallInfo(Ball b)
        {
            return new
            {
                Speed = Math.Min(MaxSpeed, BaseSpeeds[b.BallId] + 2 * (b.Level - 1)), b.BallId, b.Level, LockLevel = LockLevels[b.BallId],
                Accurate = Accurate(b), NextIntensifyCoin = b.Status == 0 ? Prices[b.BallId] : b.Level < MaxBallLevel ? UpgradeCost(b.Level) : 0,
                b.Status, MaxSpeed, MaxAccurate
            };
        }

        static object BallsAnswer(User u) { return new { Code = 0, u.Coin, List = u.Balls.Select(BallInfo).ToList() }; }

        static decimal Rate(int wins, int played) { return played == 0 ? 0m : Math.Round(wins * 100m / played, 2); }

        static DateTime WeekStart() { return DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7)); }

        /// <summary>Closes the ladder week (it turned, or `week` was typed on the console): each player of the week gets a
        /// prize at the week's rank, in Match/maxrank's order; then a new week starts with empty week scores.</summary>
        public void CloseWeek()
        {
            lock (State)
            {
                var ranked = State.Users.Where(u => u.WeekPlayed > 0).OrderByDescending(u => u.WeekScore).ThenBy(u => u.Name, StringComparer.Ordinal).ToList();
                for (int r = 1; r <= ranked.Count; r++)
                {
                    State.AddPrize(ranked[r - 1], r);
                    ranked[r - 1].WeekScore = ranked[r - 1].WeekWins = ranked[r - 1].WeekPlayed = 0;
                }
                State.Week = WeekStart();
            }
        }

        // the player is home: h = the player's goals, a = the bot's
        void Settle(User user, Match m, int homeGoals, int awayGoals)
        {
            m.Settled = true;
            m.HomeGoals = homeGoals;
            m.AwayGoals = awayGoals;
            int mine = m.HomeUserId == user.Id ? homeGoals : awayGoals, theirs = m.HomeUserId == user.Id ? awayGoals : homeGoals;
            int outcome = Math.Sign(mine - theirs); // 1 win, 0 draw, -1 loss
            if (m.MatchType == 1)
            {
                m.Coin = outcome > 0 ? 100 : outcome == 0 ? 50 : 20;
                m.Exp = outcome > 0 ? 30 : outcome == 0 ? 20 : 10;
                m.Score = outcome > 0 ? 10 : outcome == 0 ? 0 : -5;
                DateTime week = WeekStart();
                if (user.Week != week) { user.Week = week; user.WeekScore = user.WeekWins = user.WeekPlayed = 0; }
                user.Played++;
                user.WeekPlayed++;
                if (outcome > 0) { user.Wins++; user.WeekWins++; }
                user.Score = Math.Max(0, user.Score + m.Score);
                user.WeekScore = Math.Max(0, user.WeekScore + m.Score);
            }
            else
            {
                m.Coin = outcome > 0 ? 150 : outcome == 0 ? 50 : 20;
                m.Exp = outcome > 0 ? 40 : outcome == 0 ? 20 : 10;
                m.Score = 0;
                if (!user.TrophyOver)
                {
                    user.TrophyCourses.Add(new Course { MatchType = user.TrophyStatus, HomeName = m.HomeName, AwayName = m.AwayName, WinName = outcome > 0 ? user.Name : BotName });
                    if (outcome > 0) user.TrophyStatus++;
                    user.TrophyOver = outcome <= 0 || user.TrophyStatus >= 4;
                }
            }
            user.Coin += m.Coin;
            user.HaveExp += m.Exp; // the client levels up itself (PlayerInfoView.ReadFileExp) and syncs back with User/ua
        }

        static object Result(User user, Match m)
        {
            return new { Code = 0, m.Coin, m.Exp, m.Score, user.HaveExp, SumExp = ExpFor(user.Level), m.HomeGoals, m.AwayGoals };
        }
    }
}
