namespace Entity.Enum
{
    /// <summary>
    /// 服务器返回码
    /// </summary>
    public enum RTCode
    {
        SUCCESS = 0
    }
}
