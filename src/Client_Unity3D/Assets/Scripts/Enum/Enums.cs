using UnityEngine;
/// <summary>
/// Numbers are explicit, so members can be reordered without changing the integer each converts to.
/// </summary>
public enum BallType
{
    /// <summary>
    ///旧球 
    /// </summary>
    OLDBALL = 0,
    /// <summary>
    /// 新球
    /// </summary>
    NEWBALL = 1,
    /// <summary>
    /// 职业球队
    /// </summary>
    PROFESSIONBALL = 2,
    /// <summary>
    /// 全星球队
    /// </summary>
    ALLSTARTBALL = 3,
    /// <summary>
    /// 冠军球队
    /// </summary>
    CHAMPIONBALL = 4,
    /// <summary>
    /// 黄金战队
    /// </summary>
    GLODBALL = 5,
    /// <summary>
    /// 燃烧战队
    /// </summary>
    HOTBALL = 6,
    /// <summary>
    /// 燃冰战队
    /// </summary>
    BINGBALL = 7
}

public enum CompetitionType
{
    ARENA = 0,
    HIGHLADDER = 1,
    PRIZE = 2
}
