/*
 * Serializable record of away, home and winner names for thirteen tutorial challenges: the
 * unnumbered trio plus trios 1 to 12. Every property is a plain string with no default, so each is
 * null until set. Because there is no indexer, reading one challenge's names means choosing the
 * matching numbered properties.
 */
using System;

/// <summary>
/// 新手引导挑战名字管理
/// </summary>
[Serializable]
public class TourGameNameEntity
{
    /// <summary>
    /// AwayName, HomeName and WinName form the unsuffixed trio; each numbered trio repeats the same
    /// three names with its number added.
    /// </summary>
    public string AwayName { get; set; }

    public string HomeName { get; set; }

    public string WinName { get; set; }

    public string AwayName1 { get; set; }

    public string HomeName1 { get; set; }

    public string WinName1 { get; set; }

    public string AwayName2 { get; set; }

    public string HomeName2 { get; set; }

    public string WinName2 { get; set; }

    public string AwayName3 { get; set; }

    public string HomeName3 { get; set; }

    public string WinName3 { get; set; }

    public string AwayName4 { get; set; }

    public string HomeName4 { get; set; }

    public string WinName4 { get; set; }

    public string AwayName5 { get; set; }

    public string HomeName5 { get; set; }

    public string WinName5 { get; set; }

    public string AwayName6 { get; set; }

    public string HomeName6 { get; set; }

    public string WinName6 { get; set; }

    public string AwayName7 { get; set; }

    public string HomeName7 { get; set; }

    public string WinName7 { get; set; }

    public string AwayName8 { get; set; }

    public string HomeName8 { get; set; }

    public string WinName8 { get; set; }

    public string AwayName9 { get; set; }

    public string HomeName9 { get; set; }

    public string WinName9 { get; set; }

    public string AwayName10 { get; set; }

    public string HomeName10 { get; set; }

    /// <summary>
    /// Trios 10 to 12 follow the same pattern; one more challenge would need a further trio of
    /// properties.
    /// </summary>
    public string WinName10 { get; set; }

    public string AwayName11 { get; set; }

    public string HomeName11 { get; set; }

    public string WinName11 { get; set; }

    public string AwayName12 { get; set; }

    public string HomeName12 { get; set; }

    public string WinName12 { get; set; }
}
