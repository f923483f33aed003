/*
 * Lazily created singleton that holds Bezier control points keyed by goal position. Dic starts
 * null and must be filled before it is read. Each Cruve is one point with an index and x, y, z
 * coordinates.
 */
using System.Collections.Generic;

/// <summary>
/// 贝塞尔曲线弧度配置文件
/// </summary>
public class CruveConfig
{
    static CruveConfig _instance = null;
    static readonly object _lockObj = new object();
    public static CruveConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lockObj)
                {
                    if (_instance == null)
                    {
                        _instance = new CruveConfig();
                    }
                }
            }
            return _instance;
        }
    }
    
    /// <summary>
    /// key：进球位置
    /// </summary>
    public Dictionary<int, List<Cruve>> Dic { get; set; }
}

/// <summary>
/// 贝塞尔点
/// </summary>
public class Cruve
{
    public int Idx { get; set; }
    public float X { get; set; }
    public float Y { get; set; }
    public float Z { get; set; }
}
