/*
 * Lazily created singleton holding serve settings and a decimal version, with List null until
 * assigned. Each LeagueTheServe links a league and mark to a serve id, a serve point and a Z
 * offset.
 */
using System.Collections.Generic;

/// <summary>
///发球配置列表
/// </summary>
public class LeagueTheServeConfigList
{
    //单例
    static LeagueTheServeConfigList _instance = null;
    static readonly object _lockObj = new object();

    public static LeagueTheServeConfigList Instance
    {
        get
        {
            if (_instance == null)
            {
                // The lock is taken only while no instance exists, so later reads skip it.
                lock (_lockObj)
                {
                    if (_instance == null)
                    {
                        _instance = new LeagueTheServeConfigList();
                    }
                }
            }
            return _instance;
        }
    }

    public List<LeagueTheServe> List { get; set; }

    public decimal Versions { get; set; }

}
/// <summary>
///发球
/// </summary>
public class LeagueTheServe
{
    public int LeagueId { get; set; }
    public int MarkId { get; set; }
    public int TheServeId { get; set; }
    public int TheServePoint { get; set; }

    public float TheOffsetZ { get; set; }

}
