/*
 * Error codes that a reply's RTBase.Code can hold, each tagged with a Description attribute giving
 * its Chinese message; 0 is success.
 */
using System.ComponentModel;

namespace Entity.Enums
{
    /// <summary>
    /// 服务器返回的错误码
    /// </summary>
    public enum MessageCode
    {
        [Description("成功")]
        SUCCESS = 0,
        [Description("用户不存在")]
        MSGE_USER_NOT_EXIST = 1,
        [Description("密码错误")]
        MSGE_PASSWORD_ERROR = 2,
        [Description("账号已存在")]
        MSGE_ACCOUNT_EXIST = 3,
        [Description("请先登录")]
        MSGE_NOT_LOGIN = 4,
        [Description("请先设置名称")]
        MSGE_NO_NAME = 5,
        [Description("金币不足")]
        MSGE_COIN_NOT_ENOUGH = 6,
        /// <summary>
        /// Numbering skips 7, so a Code of 7 has no named member.
        /// </summary>
        [Description("未拥有该篮球")]
        MSGE_BALL_NOT_OWNED = 8,
        [Description("等级不足，无法购买该篮球")]
        MSGE_BALL_LEVEL_LOCK = 9,
        [Description("已拥有该篮球")]
        MSGE_BALL_OWNED = 10,
        [Description("篮球已满级")]
        MSGE_BALL_MAX_LEVEL = 11,
        [Description("兑换码无效")]
        MSGE_EXCHANGE_CODE_INVALID = 12,
        [Description("兑换码已使用")]
        MSGE_EXCHANGE_CODE_USED = 13,
        [Description("数据校验失败")]
        MSGE_SIGN_ERROR = 14,
        [Description("不在比赛中")]
        MSGE_NOT_IN_MATCH = 15,
        [Description("已加入匹配队列")]
        MSGE_HAS_JOIN_INMAIN_ARENA = 16,
        [Description("挑战次数不足")]
        MSGE_TOUR_CHALLENE_NO_TIMES = 17,
        [Description("比赛不存在")]
        MSGE_MATCH_NOT_EXIST = 18,
        [Description("奖励不存在或已领取")]
        MSGE_PRIZE_NOT_EXIST = 19,
        [Description("商品不存在")]
        MSGE_GOODS_NOT_EXIST = 20,
        [Description("参数错误")]
        MSGE_PARAM_ERROR = 21,
        [Description("经验已加倍")]
        MSGE_EXP_ALREADY_DOUBLE = 22,
        /// <summary>
        /// RequestHelper.Request passes this value to fail when the HTTP request itself reports an
        /// error, before any reply is parsed.
        /// </summary>
        [Description("网络连接失败")]
        MSGE_NETWORK_ERROR = 99
    }
}
