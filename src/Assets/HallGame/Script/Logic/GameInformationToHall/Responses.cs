/*
 * Classes LitJson fills from the server's JSON replies and from local config files, matching JSON
 * keys to property names, so a key that is absent leaves the default value (0, false or null). The
 * reply classes derive from RTBase, which lets RequestHelper.Request read Code from any of them
 * and report a non-zero value to fail before it hands the same, possibly half-filled object to
 * callback. The entity classes are the items and sub-objects of those replies.
 */
using System;
using System.Collections.Generic;
using Games.UnityBall.Entity;

namespace Games.UnityBall.Entity
{
    /// <summary>
    /// 服务器返回的基类（Code 0 成功，否则为 MessageCode）
    /// </summary>
    public class RTBase
    {
        /// <summary>
        /// A reply without a Code key keeps the default 0 and so counts as success.
        /// </summary>
        public int Code { get; set; }
    }
}

namespace Entity.Response
{
    /// <summary>
    /// 天梯排行（Match/d 当前榜，Match/maxrank 周榜）
    /// </summary>
    public class LadderRankResponse : RTBase
    {
        /// <summary>
        /// List and MyRank stay null when the reply omits them, as does every reference property
        /// here; a callback reached after a non-zero Code should expect that.
        /// </summary>
        public List<LadderRankEntity> List { get; set; }
        public LadderRankEntity MyRank { get; set; }
        /// <summary>
        /// SeasonEndTime stays a string, so no date parsing happens at mapping time.
        /// </summary>
        public string SeasonEndTime { get; set; }
    }

    /// <summary>
    /// 未领取的周奖励（Match/uwp）
    /// </summary>
    public class RTLadderWeekPrize : RTBase
    {
        public List<RTLadderweekprizeEntityLocal> List { get; set; }
    }

    /// <summary>
    /// 领取周奖励（Match/rwp）
    /// </summary>
    public class RTLadderWeekPrizeReceive : RTBase
    {
        public int Coin { get; set; }
        public int Exp { get; set; }
    }

    /// <summary>
    /// 匹配消息（PollMessage/a）
    /// </summary>
    public class PollMessageResponse : RTBase
    {
        /// <summary>
        /// Named MatchList like the list in PollMatchInfoResponse, but it holds PollMessageEntity
        /// items, not EnemyInfo.
        /// </summary>
        public List<PollMessageEntity> MatchList { get; set; }
    }

    public class PollMessageEntity
    {
        public int MatchType { get; set; }
        public Guid MatchId { get; set; }
        public int RivalIsBot { get; set; }
        public Guid RivalId { get; set; }
        public Guid UserId { get; set; }
    }

    /// <summary>
    /// 比赛信息（Match/f）
    /// </summary>
    public class GetMatchInfoResponse : RTBase
    {
        public MatchInfoEntity Entity { get; set; }
    }

    public class MatchInfoEntity
    {
        public Guid AwayUserId { get; set; }
        public Guid HomeUserId { get; set; }
        /// <summary>
        /// EndTime is an int while StartTime is a DateTime, so the JSON must give them in those two
        /// shapes.
        /// </summary>
        public int EndTime { get; set; }
        public int Status { get; set; }
        public int MatchType { get; set; }
        public DateTime StartTime { get; set; }
        public string HomeName { get; set; }
        public string AwayName { get; set; }
        public int HomeBallId { get; set; }
        public int AwayBallId { get; set; }
        public int HomeBallAccurate { get; set; }
        public int AwayBallAccurate { get; set; }
    }

    /// <summary>
    /// 篮球购买/升级/使用（User/e, User/f, User/set）
    /// </summary>
    public class DeblockingBallResponse : RTBase
    {
        public int Coin { get; set; }
        public List<UserBallInfo> List { get; set; }
    }

    /// <summary>
    /// 玩家篮球列表（User/d）
    /// </summary>
    public class GetUserBallInfoResponse : RTBase
    {
        public List<UserBallInfo> List { get; set; }
    }

    /// <summary>
    /// 等级经验表（PlayerExpConfig.json）
    /// </summary>
    public class GetAllExpConfigResponse : RTBase
    {
        public List<ConfigUserupgradeEntity> List { get; set; }
    }

    public class ConfigUserupgradeEntity
    {
        public int Exp { get; set; }
        public int Level { get; set; }
    }

    public class TourGetChallengeNumberResponse : RTBase
    {
        public DateTime RecoverEndTime { get; set; }
        public int ChallengeNumber { get; set; }
    }

    /// <summary>
    /// Carries only Code, for a request whose answer is just success or failure.
    /// </summary>
    public class TourAddChallengeNumberResponse : RTBase
    {
    }

    /// <summary>
    /// 锦标赛状态（Match/i）
    /// </summary>
    public class GetTrophyUserResponse : RTBase
    {
        public int Status { get; set; }
        public List<TrophyCourse> MyCourse { get; set; }
    }

    /// <summary>
    /// 锦标赛赛程
    /// </summary>
    public class TrophyCourse
    {
        public int MatchType { get; set; }
        public string AwayName { get; set; }
        public string HomeName { get; set; }
        public string WinName { get; set; }
    }

    /// <summary>
    /// 新手引导关卡信息（UserTourConfig.json）
    /// </summary>
    public class GetTourInfoResponse : RTBase
    {
        public List<UserTourcourseEntity> CourseList { get; set; }
        /// <summary>
        /// The same UserTourEntity is keyed UserInfo here but UserTour in ResetTourResponse and
        /// TourMatchEndResponse.
        /// </summary>
        public UserTourEntity UserInfo { get; set; }
    }

    public class TourGetMarkIsChallengeResponse : RTBase
    {
        public bool IsOpenOvertime { get; set; }
        public bool IsLastSession { get; set; }
        public int SurplusChallengeNumber { get; set; }
    }

    public class ResetTourResponse : RTBase
    {
        public int Coin { get; set; }
        public List<UserTourcourseEntity> CourseList { get; set; }
        public UserTourEntity UserTour { get; set; }
    }

    /// <summary>
    /// 新手引导关卡配置（AllTourConfig.json）
    /// </summary>
    public class GetAllTourConfigResponse : RTBase
    {
        public List<ConfigMarkEntity> List { get; set; }
    }

    public class TourLockResponse : RTBase
    {
        public int Coin { get; set; }
        public List<UserTourcourseEntity> CourseList { get; set; }
    }

    public class TourMatchEndResponse : RTBase
    {
        public bool IsPass { get; set; }
        public bool IsReceiveTenCoin { get; set; }
        public List<UserTourcourseEntity> CourseList { get; set; }
        public UserTourEntity UserTour { get; set; }
    }

    /// <summary>
    /// 比赛结果（Match/g, Match/h）
    /// </summary>
    public class GetMatchResultResponse : RTBase
    {
        public int Coin { get; set; }
        public int Exp { get; set; }
        public int HaveExp { get; set; }
        public int SumExp { get; set; }
        public int Score { get; set; }
        public int HomeGoals { get; set; }
        public int AwayGoals { get; set; }
    }

    /// <summary>
    /// 对手投篮（PollMessage/b）
    /// </summary>
    public class PollMatchInfoResponse : RTBase
    {
        public List<EnemyInfo> MatchList { get; set; }
    }

    public class DoubleExpResponse : RTBase
    {
        public int Coin { get; set; }
        public int Level { get; set; }
        public int HaveExp { get; set; }
        public int SumExp { get; set; }
    }

    /// <summary>
    /// 兑换码（User/ex）
    /// </summary>
    public class ExChangeResponse : RTBase
    {
        /// <summary>
        /// These keys are Gold and SumGold, not Coin as in the other replies, because property
        /// names must match the JSON keys exactly.
        /// </summary>
        public int Gold { get; set; }
        public int SumGold { get; set; }
    }

    /// <summary>
    /// 玩家信息（User/b, User/c, User/u）
    /// </summary>
    public class GetUserInfoResponse : RTBase
    {
        public UserInfoEntity UserInfo { get; set; }
    }

    public class UserInfoEntity
    {
        public Guid UserId { get; set; }
        public string Name { get; set; }
        public int Coin { get; set; }
        public int Exp { get; set; }
        public int Level { get; set; }
        public int VipLevel { get; set; }
        public int SumExp { get; set; }
        public int HaveExp { get; set; }
        public DateTime ServerTimeTick { get; set; }
        /// <summary>
        /// These flags are ints here but bools in ShopBuyGoodsResponse, so the two replies must
        /// carry them as numbers and as true/false respectively.
        /// </summary>
        public int IsSendMysterious { get; set; }
        public int IsSendNew { get; set; }
        public int IsDouble3 { get; set; }
        public int IsDouble4 { get; set; }
        public int IsDouble5 { get; set; }
    }

    /// <summary>
    /// 资源版本（Config/v）
    /// </summary>
    public class XmlVersionsResponse : RTBase
    {
        public List<XmlVersions> List { get; set; }
    }

    public class XmlVersions
    {
        public string FileName { get; set; }
        public decimal Versions { get; set; }
        public string ZipPatch { get; set; }
    }

    /// <summary>
    /// 商城购买（Shop/buy）
    /// </summary>
    public class ShopBuyGoodsResponse : RTBase
    {
        public int SumCoin { get; set; }
        public bool IsDouble3 { get; set; }
        public bool IsDouble4 { get; set; }
        public bool IsDouble5 { get; set; }
        public bool IsSendMysterious { get; set; }
        public bool IsSendNew { get; set; }
        public bool IsRequesBall { get; set; }
    }

    /// <summary>
    /// 篮球命中范围（BallList.json）
    /// </summary>
    public class BallListRange
    {
        /// <summary>
        /// BallListRange alone does not derive from RTBase. It is read from a file, and
        /// RequestHelper.Request could not take it, since its cast to RTBase would give null.
        /// </summary>
        public List<BallRange> BallList { get; set; }
    }

    public class BallRange
    {
        public int Idx { get; set; }
        public int RANGE { get; set; }
    }
}
