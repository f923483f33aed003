/*
 * Holds tutorial challenge state for the tour screens: the server's tour info, course and mark
 * configuration lists, the chosen level and mark, the remaining challenge count and recovery time,
 * and several view flags. As in PlayerInfoModel, every value is a static field and getInstance
 * only returns a lazily made accessor, so all instances share one state. Each setter stores its
 * argument as given and each getter returns it, with no validation or derived values.
 */
using System;
using Entity.DBModel;
using System.Collections.Generic;
using LitJson;
using Entity.Response;

/// <summary>
/// 新手引导GameModel
/// </summary>
public class TourGameModel
{
    static TourGameModel _instance;

    /// <summary>
    /// Both configuration lists start empty, so their getters return an empty list rather than null
    /// until replaced.
    /// </summary>
    private static List<UserTourcourseEntity> _listUserTourcourseEntityInfo = new List<UserTourcourseEntity>();


    private static List<ConfigMarkEntity> _listConfigMarkEntityInfo = new List<ConfigMarkEntity>(); 

    public static TourGameModel getInstance()
    {
        if (_instance == null)
        {
            _instance = new TourGameModel();
        }

        return _instance;
    }
    #region//继承的属性 

    private static int m_IndexLevel;//穿件球队传入的关卡索引
    private static int m_IndexMarkId;//穿件球队传入的挑战阶段索引
    /// <summary>
    /// Game type starts at 1; the other ints start at 0 and the flags at false.
    /// </summary>
    private static int m_GameType = 1;//模式类型

    private static bool m_IsLeft;//是否足够挑战次数

    private static int m_StrengLeft = 0;//剩余挑战次数
    /// <summary>
    /// Holds default(DateTime), which is DateTime.MinValue, until setRecoverEndTime is called.
    /// </summary>
    private static System.DateTime m_RecoverEndTime;//剩余恢复时间

    /// <summary>
    /// Null until setGetTourInfoResponseListInfo stores the server response.
    /// </summary>
    private static GetTourInfoResponseList _listInfo;

    private static bool IsPass;//判断是否已经通关设置

    private static string nameTip;//判断是否已经通关内容

    private static bool IsLastSession = false;//判断是否为最后一个关卡 0不是最后一个 1 是最后的

    /// <summary>
    /// Starts at 1.0 and changes only through setDownTime.
    /// </summary>
    private static float m_DownTime = 1.0f;
    #endregion

    #region //自有出去的属性

    private static bool b_isQuitMainView = false;//判断是否返回新手引导界面

    private static bool b_isOpenTourView = false;//判断更新球队的排序

    private static int m_IsOverIndex = 0;//记录超时Index

    private static bool IsOpenOvertime = false;//判断只弹一次框

    #endregion

    #region //StTour 属性
    public bool getISLeftStreng()
    {
        return m_IsLeft;
    }

    public void setISLeftStreng(bool value)
    {
        m_IsLeft = value;
    }

    public System.DateTime getRecoverEndTime()
    {
         return m_RecoverEndTime;
    }

    public void setRecoverEndTime(System.DateTime value)
    {
         m_RecoverEndTime = value;
    }

    /// <summary>
    /// The SurplusChallengeStrengLetf pair reads and writes m_StrengLeft.
    /// </summary>
    public int getSurplusChallengeStrengLetf()
    {
        return m_StrengLeft;
    }

    public void setSurplusChallengeStrengLetf(int value)
    {
        m_StrengLeft = value;
    }

    public GetTourInfoResponseList getGetTourInfoResponseListInfo()
    {
        return _listInfo;
 }

    public void setGetTourInfoResponseListInfo(GetTourInfoResponseList list)
    {
         _listInfo = list;
    }

    public List<UserTourcourseEntity> getUserTourcourseEntityInfoList()
    {
        return _listUserTourcourseEntityInfo;
    }

    public void setUserTourcourseEntityInfoList(List<UserTourcourseEntity> list)
    {
         // Keeps the caller's list reference in place of the initial empty list.
         _listUserTourcourseEntityInfo = list;
    }

    public List<ConfigMarkEntity> getConfigMarkEntityInfoList()
    {
        return _listConfigMarkEntityInfo;
    }

    public void setConfigMarkEntityInfoList(List<ConfigMarkEntity> list)
    {
         _listConfigMarkEntityInfo = list;
    }

    public void setIndexLevel(int index)
    {
        m_IndexLevel = index;
    }

    public int getIndexLevel()
    {
        return m_IndexLevel;
    }

    public void setIndexMarkId(int index)
    {
        m_IndexMarkId = index;
    }

    public int getIndexMarkId()
    {
        return m_IndexMarkId;
    }

    public int getGameType()
    {
        return m_GameType;
    }

    public void setGameType(int value)
    {
        m_GameType = value;
    }

    public void setIsPass(bool value)
    { 
        IsPass = value;
    }

    public bool getIsPass()
    {
        return IsPass;
    }

    /// <summary>
    /// setStand and getStand store nameTip, the pass-status text.
    /// </summary>
    public void setStand(string value)
    {
        nameTip = value;
    }

    public string getStand()
    {
        return nameTip;
    }

    /// <summary>
    /// Named setIsLastSessions (plural); its getter is getIsLastSession.
    /// </summary>
    public void setIsLastSessions(bool value)
    {
        IsLastSession = value;
    }

    public bool getIsLastSession()
    {
        return IsLastSession;
    }

    /// <summary>
    /// setIsOver and getIsOver store an int index in m_IsOverIndex, not a flag.
    /// </summary>
    public void setIsOver(int value)
    {
        m_IsOverIndex = value;
    }

    public int getIsOver()
    {
        return m_IsOverIndex;
    }

    public void setIsOpenOvertime(bool value)
    {
        IsOpenOvertime = value;
    }

    public bool getIsOpenOvertime()
    {
        return IsOpenOvertime;
    }

    public void setDownTime(float value)
    {
        m_DownTime = value;
    }

    public float getDownTime()
    {
        return m_DownTime;
    }

    public void setQuitMainView(bool value)
    {
        b_isQuitMainView=value;
    }

    public bool getQuitMainView()
    {
        return b_isQuitMainView;
    }

    public void setOpenTourView(bool value)
    {
        b_isOpenTourView = value;
    }

    public bool getOpenTourView()
    {
        return b_isOpenTourView;
    }
    #endregion
}
