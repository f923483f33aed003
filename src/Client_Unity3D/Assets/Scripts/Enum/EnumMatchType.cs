/// <summary>
/// 比赛类型
/// </summary>
public enum EnumMatchType
{
    Null,
    UserPVP
}
