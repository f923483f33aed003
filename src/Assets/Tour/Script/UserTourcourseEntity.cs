using System;
using System.Collections.Generic;

/// <summary>
/// CourseList and UserInfo are null until the response fills them.
/// </summary>
[Serializable]
public class GetTourInfoResponseList
{
    public List<UserTourcourseEntity> CourseList { get; set; }

    public UserTourEntityInfo UserInfo { get; set; }
}

/// <summary>
/// IsLock and IsPass are bools. The 0 and 1 in their notes correspond to false and true.
/// </summary>
[Serializable]
public class UserTourcourseEntity 
    {
        /// <summary>
        /// 新手引导关卡ID
        /// </summary>
        public int Idx { get; set; }
        /// <summary>
        /// 是否挑战（0没有挑战过 1已经过没关过）
        /// </summary>
        public bool IsLock { get; set; }
        /// <summary>
        /// 是否过关（0没有过关 1已经过关）
        /// </summary>
        public bool IsPass { get; set; }
        /// <summary>
        /// 当前关卡
        /// </summary>
        public int Levels { get; set; }
        /// <summary>
        /// 具体关卡内容（1开局 2下半场）
        /// </summary>
        public int MarkId { get; set; }
        /// <summary>
        /// 比赛进度条
        /// </summary>
        public int MarkSchedule { get; set; }
        /// <summary>
        /// 重置次数
        /// </summary>
        public int ResetNumber { get; set; }
        /// <summary>
        /// 过关时间 如果锁定状态就是锁定时间 如果第一次通关或挑战就是第一次挑战时间
        /// </summary>
        public DateTime UpdateTime { get; set; }
}

/// <summary>
/// The same fields as UserTourEntity, without the singleton accessor.
/// </summary>
[Serializable]
 public class UserTourEntityInfo
    {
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
}
