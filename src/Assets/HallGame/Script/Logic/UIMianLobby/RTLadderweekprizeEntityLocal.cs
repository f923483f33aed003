/*
 * Serializable pair of an index and a rank, stored in PlayerInfoModel's weekly ladder prize list.
 */
using System;

[Serializable]//序列化，序列化可以通过文件、传输等方式来保存对象。它的逆过程就是反序列化，可以将序列化的内容恢复为对象。
public class RTLadderweekprizeEntityLocal
{
    public int Idx { get; set; }

    public int Rank { get; set; }
}
