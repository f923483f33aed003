using System;

    /// <summary>
    /// 新手引导关卡实体
    /// </summary>
    [Serializable]
    public class UserTourEntity 
    {
        /// <summary>
        /// Unlike PlayerInfoModel, the properties are per-instance. A deserialized or new copy does
        /// not change what getInstance returns.
        /// </summary>
        static UserTourEntity _instance;
        /// <summary>
        /// Created lazily on first call, with no lock. It has the same fields as
        /// UserTourEntityInfo.
        /// </summary>
        public static UserTourEntity getInstance()
        {
            if (_instance == null)
            {
                _instance = new UserTourEntity();
            }

            // Until assigned, the DateTime properties hold DateTime.MinValue and the strings are
            // null.
            return _instance;
        }

        /// <summary>
        /// 购买挑战次数
        /// </summary>
        public int BuyNumber { get; set; }
        /// <summary>
        /// 挑战次数
        /// </summary>
        public int ChallengeNumber { get; set; }
        /// <summary>
        /// 课程存储详情信息
        /// </summary>
        public string CourseInfo { get; set; }
        /// <summary>
        /// 最后扣除时间
        /// </summary>
        public DateTime LastDeductTime { get; set; }
        /// <summary>
        /// 新手引导课程完成关卡
        /// </summary>
        public int Levels { get; set; }
        /// <summary>
        /// 新手引导挑战阶段
        /// </summary>
        public int MarkId { get; set; }
        /// <summary>
        /// 新手引导挑战时间
        /// </summary>
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 玩家ID
        /// </summary>
        public string UserId { get; set; }
}

/// <summary>
/// 新手引导关卡配置实体
/// </summary>
public class ConfigMarkEntity
{
    /// <summary>
    /// 挑战胜利金币奖励
    /// </summary>
    public int  ChampionGold { get; set; }
    /// <summary>
    /// 进球次数随机性
    /// </summary>
    public int GoalsRandom { get; set; }
    /// <summary>
    /// ID
    /// </summary>
    public int Idx { get; set; }
    /// <summary>
    /// 挑战关卡
    /// </summary>
    public int  Levels { get; set; }
    /// <summary>
    /// 挑战关卡名称
    /// </summary>
    public string LevelsName { get; set; }
    /// <summary>
    /// 挑战失败经验奖励
    /// </summary>
    public int LoseExp { get; set; }
    /// <summary>
    /// 挑战失败金币奖励
    /// </summary>
    public int LoseGold { get; set; }
    /// <summary>
    /// 具体关卡内容
    /// </summary>
    public int Mark { get; set; }
    /// <summary>
    /// 具体关卡内容名字
    /// </summary>
    public string MarkName { get; set; }
    /// <summary>
    /// 重置消耗金币
    /// </summary>
    public int ResetGold { get; set; }
    /// <summary>
    /// 挑战胜利经验获得
    /// </summary>
    public int WinExp { get; set; }
    /// <summary>
    /// 挑战胜利金币获得
    /// </summary>
    public int WinGold { get; set; }
}
