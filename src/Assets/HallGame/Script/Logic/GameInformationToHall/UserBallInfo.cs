/// <summary>
/// 玩家球操作
/// </summary>
public class UserBallInfo
{

    public int BallId { get; set; }

    public int Level { get; set; }

    public int LockLevel { get; set; }

    public int Accurate { get; set; }

    public int Speed { get; set; }

    public int NextIntensifyCoin { get; set; }

    public int Status { get; set; }

    /// <summary>
    /// Plain settable values; nothing here limits Accurate or Speed to MaxAccurate or MaxSpeed.
    /// </summary>
    public int MaxAccurate { get; set; }

    public int MaxSpeed { get; set; }
}
