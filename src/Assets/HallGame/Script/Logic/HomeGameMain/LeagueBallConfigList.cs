/*
 * Lazily created, serializable singleton holding per-league ball speed and accuracy settings plus
 * a decimal version. List is null until assigned. Each LeagueBallConfig ties a league, mark and
 * basketball id to a speed and an accuracy value.
 */
using System;
using System.Collections.Generic;

/// <summary>
///篮球速度配置列表
/// </summary>
[Serializable]
public class LeagueBallConfigList
{
    //单例
    static LeagueBallConfigList _instance = null;
    static readonly object _lockObj = new object();
    public static LeagueBallConfigList Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lockObj)
                {
                    // The second null check inside the lock stops two threads that both saw null
                    // from each creating an instance.
                    if (_instance == null)
                    {
                        _instance = new LeagueBallConfigList();
                    }
                }
            }
            return _instance;
        }
    }

    public List<LeagueBallConfig> List { get; set; }

    public decimal Versions { get; set; }

}
/// <summary>
///篮球速度配置
/// </summary>
[Serializable]
public class LeagueBallConfig
{
    public int LeagueId { get; set; }
    public int MarkId { get; set; }
    public int BasketballId { get; set; }
    public float Speed { get; set; }
    public float Accurate { get; set; }
}
