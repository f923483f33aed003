/*
 * Holds the lobby's shared client state in memory. Each model class keeps one lazily created
 * instance behind getInstance and exposes plain get/set pairs with no checks, so any screen can
 * write a value that another reads later. ChampionshipModel.CourseList is static and bypasses the
 * instance. EnemyInfo and LadderRankEntity are the plain records the JSON mapper fills from
 * PollMatchInfoResponse and LadderRankResponse.
 */
using System;
using System.Collections.Generic;
using Entity.Response;

/// <summary>
/// 本地 User.xml 记录的登录信息
/// </summary>
public class LoginHandlerModel
{
    private static LoginHandlerModel _instance;

    /// <summary>
    /// Fields start as empty strings, so getters give "" rather than null before anything is set.
    /// </summary>
    private string m_PlayerInfoId = "";
    private string m_PlayerName = "";
    private string m_UserTourId = "";
    private string m_PlayerInfoleftTime = "";
    private string m_LocalLeftTime = "";
    private string m_TouristId = "";

    /// <summary>
    /// Nothing here reads or writes User.xml; the values live only in memory.
    /// </summary>
    public static LoginHandlerModel getInstance()
    {
        if (_instance == null)
        {
            _instance = new LoginHandlerModel();
        }
        return _instance;
    }

    public string getPlayerInfoId() { return m_PlayerInfoId; }
    public void setPlayerInfoId(string value) { m_PlayerInfoId = value; }

    public void setPlayerName(string value) { m_PlayerName = value; }

    public string getUserTourId() { return m_UserTourId; }
    public void setUserTourId(string value) { m_UserTourId = value; }

    public string getPlayerInfoleftTime() { return m_PlayerInfoleftTime; }
    public void setPlayerInfoleftTime(string value) { m_PlayerInfoleftTime = value; }

    public string getLocalLeftTime() { return m_LocalLeftTime; }
    public void setLocalLeftTime(string value) { m_LocalLeftTime = value; }

    public string getTouristId() { return m_TouristId; }
    public void setTouristId(string value) { m_TouristId = value; }
}

/// <summary>
/// 音乐设置
/// </summary>
public class MusicManageModel
{
    private static MusicManageModel _instance;

    private int m_IndexType;//设置界面显示哪个面板
    private bool m_IsClose;//音乐是否关闭

    public static MusicManageModel getInstance()
    {
        if (_instance == null)
        {
            _instance = new MusicManageModel();
        }
        return _instance;
    }

    public int getIndexType() { return m_IndexType; }
    public void setIndexType(int value) { m_IndexType = value; }

    public bool getIsclose() { return m_IsClose; }
    public void setIsClose(bool value) { m_IsClose = value; }
}

/// <summary>
/// 玩家的篮球
/// </summary>
public class BasketBallModel
{
    private static BasketBallModel _instance;

    private int m_CurrentBallIndex;//当前使用的篮球（从1开始，0为未知）
    private List<UserBallInfo> _listUserBallInfo;

    public static BasketBallModel getInstance()
    {
        if (_instance == null)
        {
            _instance = new BasketBallModel();
        }
        return _instance;
    }

    public int getCurrentBallIndex() { return m_CurrentBallIndex; }
    /// <summary>
    /// There is no range check: any int is stored, including 0, which the field's comment marks as
    /// unknown.
    /// </summary>
    public void setCurrentBallIndex(int value) { m_CurrentBallIndex = value; }

    /// <summary>
    /// This is null until setUserInfoInfoList is called. The getter hands back the stored list
    /// itself, so changes made through it are seen by every reader.
    /// </summary>
    public List<UserBallInfo> getUserBallInfoList() { return _listUserBallInfo; }
    public void setUserInfoInfoList(List<UserBallInfo> list) { _listUserBallInfo = list; }
}

/// <summary>
/// 锦标赛
/// </summary>
public class ChampionshipModel
{
    private static ChampionshipModel _instance;

    private int m_ChampionshipStatu;//进行到第几轮

    /// <summary>
    /// 玩家的赛程
    /// </summary>
    public static List<TrophyCourse> CourseList;

    public static ChampionshipModel getInstance()
    {
        if (_instance == null)
        {
            _instance = new ChampionshipModel();
        }
        return _instance;
    }

    public int getChampionshipStatu() { return m_ChampionshipStatu; }
    public void setChampionshipStatu(int value) { m_ChampionshipStatu = value; }
}

/// <summary>
/// 活动
/// </summary>
public class ActivityModel
{
    private static ActivityModel _instance;

    private bool m_ActivityIsResult;//是否从比赛结果进入活动

    public static ActivityModel getInstance()
    {
        if (_instance == null)
        {
            _instance = new ActivityModel();
        }
        return _instance;
    }

    public void setActivityIsResult(bool value) { m_ActivityIsResult = value; }
}

/// <summary>
/// 对手的投篮
/// </summary>
public class EnemyModel
{
    private static EnemyModel _instance;

    /// <summary>
    /// Starts as an empty list, so getEnemyInfoList gives a list, not null, before the first set;
    /// the setter swaps in the caller's list rather than copying it.
    /// </summary>
    private List<EnemyInfo> _listEnemyInfo = new List<EnemyInfo>();

    public static EnemyModel getInstance()
    {
        if (_instance == null)
        {
            _instance = new EnemyModel();
        }
        return _instance;
    }

    public List<EnemyInfo> getEnemyInfoList() { return _listEnemyInfo; }
    public void setEnemyInfoList(List<EnemyInfo> list) { _listEnemyInfo = list; }
}

/// <summary>
/// 对手的一次投篮
/// </summary>
public class EnemyInfo
{
    public float DroppointX { get; set; }
    public float DroppointY { get; set; }
    public float DroppointZ { get; set; }
    public int Idx { get; set; }
    public Guid MatchId { get; set; }
    public int StartPoint { get; set; }
    public Guid UserId { get; set; }
}

/// <summary>
/// 天梯排行
/// </summary>
public class LadderRankEntity
{
    public string Name { get; set; }
    public int Rank { get; set; }
    public int Score { get; set; }
    public decimal WinRate { get; set; }
}

/// <summary>
/// 天梯周排行
/// </summary>
public class LadderWeekRankEntity : LadderRankEntity
{
}
