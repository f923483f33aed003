/*
 * Keeps the lobby's in-memory view of the local player and the current match: coins, level,
 * experience, ranks, ladder lists, opponent data, and flags for reward and dialog views. All data
 * sits in static fields, and getInstance only hands out a lazily made accessor, so every instance
 * reads and writes the same values. Setters store values as given, without checks. The name
 * getters are the only ones that change state, replacing an empty name or the bot marker with a
 * random name from Utils. PlayerInfoConfig is a separate serializable record of local coins,
 * experience, level and strength.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Entity.DBModel;

/// <summary>
/// Plain serializable holder for locally kept coin, experience, level and remaining-strength
/// values.
/// </summary>
[Serializable]
public class PlayerInfoConfig
{
    public int LocalCoin { get; set; }

    public int LocalSumExp { get; set; }

    public int LocalHaveExp { get; set; }

    public int LocalLevel { get; set; }

    public int LocalStrengLeft { get; set; }
}

public class PlayerInfoModel //玩家信息保存
{
    /// <summary>
    /// Created on the first getInstance call. Because every field is static, any instance sees the
    /// same data.
    /// </summary>
    private static PlayerInfoModel _instance;

    //大厅昵称和等级
    private static string _name;
    private static int _level;

    //大厅数据

    private static int m_Coin;//金币

    /// <summary>
    /// Starts as an empty list, so getLadderRankEList returns null only after setLadderRankEList is
    /// given null.
    /// </summary>
    private static List<LadderRankEntity> _listLadderRank = new List<LadderRankEntity>();
    private static float m_ProgressBar;//进度条
    private static string m_MatchTime;//比赛时间
    private static decimal m_WinRate;//胜率
    private static int m_ArenaScore;//竞技积分
    private static int m_Rank;//段位积分
    private static int m_VipLevel;//vip等级
    private static string m_UserId;

    private static string m_HomeName;
    private static int M_HaveExp;//经验值
    private static int M_SumExp;//总经验值

    /// <summary>
    /// Guid.Empty means no match id has been set; m_awayUserId uses the same convention.
    /// </summary>
    private static Guid m_currentMatchId = Guid.Empty;
    private static int m_endTime = 0;
    /// <summary>
    /// Match type starts at 1 and match status at 0 until a setter changes them.
    /// </summary>
    private static int m_matchType = 1;

    private static DateTime m_satrtTime;
    private static int m_matchStatue = 0;
    /// <summary>
    /// The away user id is kept as a Guid, while the home user and rival ids are strings.
    /// </summary>
    private static Guid m_awayUserId = Guid.Empty;
    private static string m_homeUserId;
    private static string m_rivalId;
    private static int m_rivalIsBot;

    private static string m_awayName;
    private static int m_PlayerScore = 0;
    private static int m_rivalScore = 0;
    private static int m_PlayerBallId = 0;
    private static int m_AwayBallId = 0;
    private static float m_PlayerBallAccruacy = 0.0f;
    private static decimal m_WinWeekRate;
    private static int m_ArenaWeekScore;
    private static int m_WeekRank;

    /// <summary>
    /// Starts empty, like the all-time ladder list.
    /// </summary>
    private static List<LadderWeekRankEntity> _listLadderWeekRank = new List<LadderWeekRankEntity>();//天梯周排行
    private static int m_CurrentRank = 0;//记录当前进入奖励界面的Index
    private static int M_messageType;//是否弹出消息提示

    private static int m_IndexName = 0;//记录玩家自己的名字进入队伍的位置
    private static int indexPresent = 0;//大厅领取礼包类型
    private static bool isShowRedDot = false;//红点是否需要显示
    private static bool isSterious = false;
    private static bool isNewPresent = false;
    
    /// <summary>
    /// Each construction clears the shared static user id. getInstance constructs only once, so the
    /// id survives later getInstance calls.
    /// </summary>
    public PlayerInfoModel()
    {
        m_UserId = string.Empty;
    }

    /// <summary>
    /// Returns the same accessor on every call after the first.
    /// </summary>
    public static PlayerInfoModel getInstance()
    {
        if (_instance == null)
        {
            _instance = new PlayerInfoModel();
        }

        return _instance;
    }

    public string getPlayerName()
    {
        // A null or empty name is replaced by a random name and kept, so later calls return that
        // name until setPlayerName changes it.
        if (string.IsNullOrEmpty(_name))
        {
            _name = Utils.CreateRandomName();
        }
        return _name;
    }

    public void setPlayerName(string name)
    {
        _name = name;
    }

    public int getMyCoin()
    {
        return m_Coin;
    }

    public void setMyCoin(int coin)
    {
        // Stored as given: negative or zero coin values are kept unchanged.
        m_Coin = coin;
    }

    public int getMyLevel()
    {
        return _level;
    }

    public void setMyLevel(int level)
    {
        _level = level;
    }

    public float getMyExperience()
    {
        // Returns the progress bar value, not M_HaveExp or M_SumExp, which have their own
        // accessors.
        return m_ProgressBar;
    }

    public void setMyExperience(float progressBar)
    {
        m_ProgressBar = progressBar;
    }

    public string getMyMatchTime()
    {
        return m_MatchTime;
    }
    public void setMyMatchTime(string str)
    {
        m_MatchTime = str;
    }
    public decimal getMyWinRate()
    {
        return m_WinRate;
    }
    public void setMyWinRate(decimal value)
    {
        m_WinRate = value;
    }
    public int getMyArenaScore()
    {
        return m_ArenaScore;
    }
    public void setMyArenaScore(int value)
    {
        m_ArenaScore = value;
    }
    public int getMySelfRank()
    {
        return m_Rank;
    }
    public void setMySelfRank(int value)
    {
        m_Rank = value;
    }
    public int getMyVipLevel()
    {
        return m_VipLevel;
    }
    public void setMyVipLevel(int value)
    {
        m_VipLevel = value;
    }

    /// <summary>
    /// 天梯排行
    /// </summary>
    public List<LadderRankEntity> getLadderRankEList()
    {
        return _listLadderRank;
    }

    public void setLadderRankEList(List<LadderRankEntity> list)
    {
        // Stores the caller's list reference rather than a copy, so later changes to that list
        // show up here.
        _listLadderRank = list;
    }

    public string getUserId()
    {
        return m_UserId;
    }

    public void setUserId(string value)
    {
        m_UserId = value;
    }

    public int getPlayerScore()
    {
        return m_PlayerScore;
    }

    public void setPlayerScore(int value)
    {
        m_PlayerScore = value;
    }

    public string getHomeName()
    {
        // A name equal to the bot marker is replaced by a random name and stored, so the bot keeps
        // that name on later calls. Setting the marker again produces a new name.
        if (m_HomeName == "[Im Bot]")
        {
            m_HomeName = Utils.CreateRandomName();
        }
        return m_HomeName;
    }

    public void setHomeName(string value)
    {
        m_HomeName = value;
    }

    public void setHaveExp(int exp)
    {
        M_HaveExp = exp;
    }

    public int getHaveExp()
    {
        return M_HaveExp;
    }

    public void setSumExp(int exp)
    {
        M_SumExp = exp;
    }

    public int getSumExp()
    {
        return M_SumExp;
    }

    public Guid getCurrentMatchId()
    {
        return m_currentMatchId;
    }

    public void setCurrentMatchId(Guid value)
    {
        m_currentMatchId = value;
    }

    public int getMatchEndTime()
    {
        return m_endTime;
    }

    public void setMatchEndTime(int value)
    {
        m_endTime = value;
    }

    public int getMatchType()
    {
        return m_matchType;
    }

    public void setMatchType(int value)
    {
        m_matchType = value;
    }

    public DateTime getMatchStartTime()
    {
        return m_satrtTime;
    }

    public void setMatchStartTime(DateTime value)
    {
        m_satrtTime = value;
    }

    public int getMatchStatue()
    {
        return m_matchStatue;
    }

    public void setMatchStatue(int value)
    {
        m_matchStatue = value;
    }

    public Guid getAwayUserId()
    {
        return m_awayUserId;
    }

    public void setAwayUserId(Guid value)
    {
        m_awayUserId = value;
    }

    public string getHomeUserId()
    {
        return m_homeUserId;
    }

    public void setHomeUserId(string value)
    {
        m_homeUserId = value;
    }

    public string getRivalId()
    {
        return m_rivalId;
    }

    public void setRivalId(string vlaue)
    {
        m_rivalId = vlaue;
    }

    public int getRivalIsBot()
    {
        return m_rivalIsBot;
    }

    public void setRivalIsBot(int vlaue)
    {
        m_rivalIsBot = vlaue;
    }

    public int getRivalScore()
    {
        return m_rivalScore;
    }

    public void setRivalScore(int value)
    {
        m_rivalScore = value;
    }

    public string getAwayName()
    {
        // Same bot-marker replacement as getHomeName, applied to the opponent's name.
        if (m_awayName == "[Im Bot]")
        {
            m_awayName = Utils.CreateRandomName();
        }
        return m_awayName;
    }

    public void setAwayName(string value)
    {
        m_awayName = value;
    }

    public int getPlayerBallId()
    {
        return m_PlayerBallId;
    }

    public void setPlayerBallId(int value)
    {
        m_PlayerBallId = value;
    }

    public int getAwayBallId()
    {
        return m_AwayBallId;
    }

    public void setAwayBallId(int value)
    {
        m_AwayBallId = value;
    }

    /// <summary>
    /// Spelled with a capital G, unlike its setter and the other getters.
    /// </summary>
    public float GetPlayerBallAccruacy()
    {
        return m_PlayerBallAccruacy;
    }

    public void setPlayerBallAccruacy(float value)
    {
        m_PlayerBallAccruacy = value;
    }
    //天梯排行（周）
    public List<LadderWeekRankEntity> getLadderWeekRankEList()
    {
        return _listLadderWeekRank;
    }

    public void setLadderWeekRankEList(List<LadderWeekRankEntity> list)
    {
        // Stored by reference, like setLadderRankEList.
        _listLadderWeekRank = list;
    }

    public decimal getMyWinWeekRate()
    {
        return m_WinWeekRate;
    }
    public void setMyWinWeekRate(decimal value)
    {
        m_WinWeekRate = value;
    }
    public int getMyArenaWeekScore()
    {
        return m_ArenaWeekScore;
    }
    public void setMyArenaWeekScore(int value)
    {
        m_ArenaWeekScore = value;
    }
    public int getMySelfWeekRank()
    {
        return m_WeekRank;
    }
    public void setMySelfWeekRank(int value)
    {
        m_WeekRank = value;
    }

    /// <summary>
    /// 周排行奖励索引
    /// </summary>
    public int getCurrentIndexRank()
    {
        // Index of the weekly rank entry whose reward view was entered; it is kept until set
        // again.
        return m_CurrentRank;
    }

    public void setCurrentIndexRank(int value)
    {
        m_CurrentRank = value;
    }

    public int getMessageType()
    {
        return M_messageType;
    }
    public void setMessageType(int value)
    {
        M_messageType = value;
    }
    /// <summary>
    /// IsDouble3 to IsDouble5 are private static auto-properties, reached only through the
    /// getIsDouble and setIsDouble methods below.
    /// </summary>
    private static bool IsDouble3 { get; set; }//双倍
    private static bool IsDouble4 { get; set; }//双倍
    private static bool IsDouble5 { get; set; }//双倍
    /// <summary>
    /// isCloseView and B_ISCloseView are independent: setCloseView changes only the first and
    /// setISCloseView only the second.
    /// </summary>
    private static bool isCloseView = false;
    private static bool B_ISCloseView = false;

    /// <summary>
    /// Starts false, so the betting view counts as hidden until setIsOnShowBallView(true).
    /// </summary>
    private static bool m_IsShowBallView = false;
    public void setIsOnShowBallView(bool vale)
    {
        m_IsShowBallView = vale;
    }

    //投注界面是否显示
    public bool getIsOnShowBallView()
    {
        return m_IsShowBallView;
    }
    public void setNameIndex(int value)
    {
        m_IndexName = value;
    }

    public int getNameIndex()
    {
        return m_IndexName;
    }

    public int getPresentType()
    {
        return indexPresent;
    }

    public void setPresentType(int value)
    {
        indexPresent = value;
    }

    public bool getIsShowRedDot()
    {
        return isShowRedDot;
    }

    public void setIsShowRedDot(bool value)
    {
        isShowRedDot = value;
    }

    public bool getIsMysteriousPresent()
    {
        return isSterious;
    }

    public void setIsMysteriousPresent(bool value)
    {
        isSterious = value;
    }

    public bool getIsNewPresent()
    {
        return isNewPresent;
    }

    public void setIsNewPresent(bool value)
    {
        isNewPresent = value;
    }
    //双倍
    public bool getIsDouble3()
    {
        return IsDouble3;
    }

    public void setIsDouble3(bool value)
    {
        IsDouble3 = value;
    }

    public bool getIsDouble4()
    {
        return IsDouble4;
    }

    public void setIsDouble4(bool value)
    {
        IsDouble4 = value;
    }

    public bool getIsDouble5()
    {
        return IsDouble5;
    }

    public void setIsDouble5(bool value)
    {
        IsDouble5 = value;
    }

    public void setCloseView(bool value)
    {
        isCloseView = value;
    }

    public bool getCloseView()
    {
        return isCloseView;
    }

    public void setISCloseView(bool value)
    {
        B_ISCloseView = value;
    }

    public bool getISCloseView()
    {
        return B_ISCloseView;
    }

    /// <summary>
    /// Starts null, unlike the ladder lists, so getRTLadderWeekPrizeList returns null until a list
    /// is set.
    /// </summary>
    static List<RTLadderweekprizeEntityLocal> RTLadderWeekPrizeList; 

    public void setRTLadderWeekPrizeList(List<RTLadderweekprizeEntityLocal> value)
    {
        RTLadderWeekPrizeList = value;
    }

    public List<RTLadderweekprizeEntityLocal> getRTLadderWeekPrizeList()
    {
        return RTLadderWeekPrizeList;
    }
    
}
