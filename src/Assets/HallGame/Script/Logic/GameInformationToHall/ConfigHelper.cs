/*
 * Holds game-wide state in static fields and offers static helpers that turn message codes into
 * their Description text, build time-ordered GUIDs, convert between DateTime and millisecond or
 * second counts from BaseTime, pick display names, and write or read small text files. Nothing is
 * instance-based, so a value set in one scene stays visible to every later caller. The time
 * helpers share BaseTime, and GetServerTime depends on TimeTickBad being set first. GetName reads
 * from PlayerInfoModel and NameHelper, and CreatPlayerinfoFile also updates XMLRAndW and
 * LoginHandlerModel after writing.
 */
using Entity.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using System.IO;

public static class ConfigHelper
{
    #region 静态声明
    /// <summary>
    /// 球员对象
    /// </summary>
    public static List<UnityEngine.Object> BallPlayerList = null;
    /// <summary>
    /// Ai对象
    /// </summary>
    public static List<UnityEngine.Object> BallEnemeyList = null;
    public static UnityEngine.GameObject _messageBoxPre = null;
    public static UnityEngine.GameObject _loadGame = null;
    public static bool isGameOver = false;
    public static float leftTime = 0.0f;
    public static float leftstaticTime = 0.0f;
    public static bool isBallActive = true;
    public static bool isCollison = false;
    public static bool isAiCollison = false;
    public static float BallAiDestroyTime = 20;
    public static bool isOk = true;
    public static UnityEngine.GameObject StaticBall = null;

    /// <summary>
    /// 是不是开始发球
    /// </summary>
    public static bool IsStart = false;
    /// <summary>
    /// 投篮位置
    /// </summary>
    public static int m_BallPos = 0;
    /// <summary>
    /// 主队 1 进 2 不进
    /// </summary>
    public static int m_MyBallIsHot = 0;
    /// <summary>
    /// 客队 1 进 2 不进
    /// </summary>
    public static int m_AiBallIsHot = 0;

    public static bool isOneBall = true;
    public static string XMlSavePath = UnityEngine.Application.persistentDataPath + @"\XML\";
    public static EnumMatchType MatchType = EnumMatchType.Null;
    #endregion

    public static string _xmlPath = UnityEngine.Application.persistentDataPath;
    public static string TxtSavePath1 = UnityEngine.Application.persistentDataPath;
    public static string TxtSavePath = UnityEngine.Application.streamingAssetsPath;
    public static string _guid = string.Empty;

    public static string WWWGetPath = "http://203.0.113.10:8022/";
    public static string PathURL = string.Empty;

    /// <summary>
    /// 获取错误码和消息内容
    /// </summary>
    public static string GetMessagerCodeEnumDescription(int value)
    {
        // The int is cast to MessageCode without a range check, so an undefined value is passed on
        // to the name fallback in GetEnumDescription.
        MessageCode enumValue = (MessageCode)value;
        return GetEnumDescription(enumValue);
    }

    public static string GetEnumDescription(Enum enumValue)
    {
        string value = enumValue.ToString();
        // For a value the enum does not define, ToString gives its number (for example "9999"),
        // GetField returns null, objs stays null, and that text is returned.
        FieldInfo field = enumValue.GetType().GetField(value);
        object[] objs = field == null ? null : field.GetCustomAttributes(typeof(DescriptionAttribute), false);    //获取描述属性
        if (objs == null || objs.Length == 0)    //当成员或描述属性没有时，直接返回名称
            return value;
        // Only the first DescriptionAttribute found is used.
        DescriptionAttribute descriptionAttribute = (DescriptionAttribute)objs[0];
        return descriptionAttribute.Description;
    }
    /// <summary>
    /// 创建当前时间6＋4的长度到后面去
    /// </summary>
    public static Guid GenerateComb()
    {
        // Starts from a random GUID and overwrites its last six bytes, which the byte-array
        // constructor keeps in the given order, so that tail grows with the creation time.
        byte[] guidArray = System.Guid.NewGuid().ToByteArray();

        DateTime baseDate = new DateTime(1900, 1, 1);
        DateTime now = DateTime.Now;
        TimeSpan days = new TimeSpan(now.Ticks - baseDate.Ticks);
        TimeSpan msecs = now.TimeOfDay;
        byte[] daysArray = BitConverter.GetBytes(days.Days);
        // Time of day is counted in units of about 3.33 ms, 300 per second: at noon, 43,200,000 ms
        // becomes 12,960,001.
        byte[] msecsArray = BitConverter.GetBytes((long)(msecs.TotalMilliseconds / 3.333333));
        // On a little-endian machine, reversing puts the most significant byte first, so the
        // copies below take the low-order bytes in big-endian order.
        Array.Reverse(daysArray);
        Array.Reverse(msecsArray);
        // Bytes 10 and 11 get the low 16 bits of the day count, and bytes 12 to 15 get the low 32
        // bits of the time count.
        Array.Copy(daysArray, daysArray.Length - 2, guidArray, guidArray.Length - 6, 2);
        Array.Copy(msecsArray, msecsArray.Length - 4, guidArray, guidArray.Length - 4, 4);
        return new Guid(guidArray);
    }

    /// <summary>
    /// 获取到刻度
    /// </summary>
    /// <returns>相差的毫秒数</returns>
    public static long GetTick(DateTime date)
    {
        // Milliseconds between date and BaseTime, rounded by Convert.ToInt64. The date's Kind is
        // ignored. One second after BaseTime gives 1000, and earlier dates give negative counts.
        return Convert.ToInt64(date.Subtract(BaseTime).TotalMilliseconds);
    }

    /// <summary>
    /// 获取时间
    /// </summary>
    public static DateTime GetTime(long tick)
    {
        // Inverse of GetTick: GetTime(1000) is one second after BaseTime.
        return BaseTime.AddMilliseconds(tick);
    }

    /// <returns>等待时间（秒）</returns>
    public static int CalWaitTime(DateTime nextMatchTime, DateTime curTime)
    {
        // A match time already passed gives 0 instead of a negative wait.
        if (nextMatchTime < curTime)
            return 0;
        // Convert.ToInt32 rounds half to even, so 90.5 s gives 90 and 91.5 s gives 92.
        return Convert.ToInt32(nextMatchTime.Subtract(curTime).TotalSeconds);
    }

    public static DateTime GetServerTime(DateTime date)
    {
        // Shifts the date by TimeTickBad seconds; with the default 0 the date comes back
        // unchanged.
        return date.AddSeconds(TimeTickBad);
    }

    public static readonly DateTime BaseTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

    public static DateTime ServerTimeTick = DateTime.Now;

    /// <summary>
    /// 以秒为单位
    /// </summary>
    public static int TimeTickBad = 0;

    /// <summary>
    /// 按下就开始为0开始计算时间，一直到结束
    /// </summary>
    public static float BallDestroyTime = 20f;

    /// <summary>
    /// 判断球员球进球
    /// </summary>
    public static int MyBallIsGoals = 0;

    /// <summary>
    /// 判断Ai球进球
    /// </summary>
    public static int AiBallIsGoals = 0;

    public static string GetName(int index)
    {
        if (index == -1)
        {
            // Index -1 means the local player, whose name PlayerInfoModel generates if it is still
            // empty.
            return PlayerInfoModel.getInstance().getPlayerName();
        }

        // The int overload of Range excludes its upper bound, so num is 0 or 1 with equal chance.
        int num = UnityEngine.Random.Range(0, 2);//男名字 女名字一样多
        List<string> listName;
        if (num == 0)
        {
            listName = NameHelper.GetNames(true,100);
        }
        else
        {
            listName = NameHelper.GetNames(false, 100);
        }
        // index must be a valid position in the returned list. Because the list is chosen at
        // random, the same index can give a different name on each call.
        return listName[index];
    }

    public static bool File1IsEnd = false;
    public static bool File2IsEnd = false;
    public static bool File3IsEnd = false;


    /// <summary>
    /// 写文件
    /// </summary>
    public static void CreatFile(string path, string name, string info)
    {
        //文件检测
        StreamWriter sw;
        FileInfo t = new FileInfo(path + "//" + name);

        if (t.Exists)
        {
            fnDeleteFile(path, name);
        }

        // t.Exists keeps the value cached before the delete, so an existing file goes through
        // AppendText, which creates the file again. Either way the file ends up holding only info
        // and a newline.
        if (!t.Exists)
        {
            sw = t.CreateText();
        }
        else
        {
            sw = t.AppendText();
        }

        //以行的形式写入信息
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
    }

    /// <summary>
    /// 读文件
    /// </summary>
    public static ArrayList fnLoadFile(string sPath, string sName)
    {
        //创建ArrayList对象
        StreamReader sr = null;
        // File.OpenText throws if the file is missing. Each line becomes one ArrayList entry
        // without its line terminator.
        sr = File.OpenText(sPath + "//" + sName);
        string line;
        ArrayList arrlist = new ArrayList();

        while ((line = sr.ReadLine()) != null)
        {
            arrlist.Add(line);
        }
        sr.Close();
        sr.Dispose();
        return arrlist;
    }

    public static void fnDeleteFile(string sPath, string sName)
    {
        File.Delete(sPath + "//" + sName);
    }

    /// <summary>
    /// 创建玩家信息文件
    /// </summary>
    public static void CreatPlayerinfoFile(string path, string name, string info)
    {
        //文件检测
        StreamWriter sw;
        FileInfo t = new FileInfo(path + "//" + name);

        if (t.Exists)
        {
            fnDeleteFile(path, name);
        }

        // Uses the same delete-then-write pattern as CreatFile. Both branches then set the player
        // info XML version and the login player info id to "1".
        if (!t.Exists)
        {
            sw = t.CreateText();
            sw.WriteLine(info);
            XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
            LoginHandlerModel.getInstance().setPlayerInfoId("1");
            sw.Close();
            sw.Dispose();
        }
        else
        {
            sw = t.AppendText();
            sw.WriteLine(info);
            XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
            LoginHandlerModel.getInstance().setPlayerInfoId("1");
            sw.Close();
            sw.Dispose();
        }

    }

    public static bool isLocalFileChange = false;


    public static string GetTimeStamp()
    {
        // Whole seconds since BaseTime taken from UtcNow, rounded by Convert.ToInt64.
        // GetTimeIntStamp returns the same number as a long.
        TimeSpan ts = DateTime.UtcNow - BaseTime;
        return Convert.ToInt64(ts.TotalSeconds).ToString();
    }

    /// <summary>
    /// c#中获取时间戳（精确到秒）
    /// </summary>
    public static long GetTimeIntStamp()
    {
        TimeSpan ts = DateTime.UtcNow - BaseTime;
        return Convert.ToInt64(ts.TotalSeconds);
    }
}
