/*
 * Lazily created singleton holding the version of each downloadable ZIP file and a map, keyed by
 * string, of entries still to download. Both collections are null until assigned. ZipConfig pairs
 * a file name with its decimal version.
 */
using Entity.Response;
using System.Collections.Generic;

/// <summary>
///资源版本列表
/// </summary>
public class XMlVersionsConfigList
{
    //单例
    static XMlVersionsConfigList _instance = null;
    static readonly object _lockObj = new object();

    public static XMlVersionsConfigList Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lockObj)
                {
                    // Checked again under the lock so that racing first calls create only one
                    // instance.
                    if (_instance == null)
                    {
                        _instance = new XMlVersionsConfigList();
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// 所有的ZIP下载文件版本
    /// </summary>
    public List<ZipConfig> ZipConfigList { get; set; }

    /// <summary>
    /// 哪些需要下载
    /// </summary>
    public Dictionary<string, Entity.Response.XmlVersions> NeedDownloadList { get; set; }
}
/// <summary>
/// ZIP文件名对应的版本号
/// </summary>
public class ZipConfig
{
    public string FileName { get; set; }
    public decimal Versions { get; set; }

}
