/*
 * Loads and saves JSON files under ConfigHelper._xmlPath through LitJson. ZipConfigList.json holds
 * the downloaded-resource version list kept in XMlVersionsConfigList.Instance, and FromBinFile
 * maps any file there to T.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;

/// <summary>
/// 本地配置文件（保存在 ConfigHelper._xmlPath 下，JSON）
/// </summary>
public static class FileHelper
{
    private const string ZipConfigFile = "/ZipConfigList.json";

    /// <summary>
    /// 读取已下载资源的版本列表
    /// </summary>
    public static void RadeXmlConfig()
    {
        string path = ConfigHelper._xmlPath + ZipConfigFile;
        // A missing file leaves the list as it was.
        if (File.Exists(path))
        {
            XMlVersionsConfigList.Instance.ZipConfigList = JsonMapper.ToObject<List<ZipConfig>>(File.ReadAllText(path));
        }
    }

    /// <summary>
    /// 保存已下载资源的版本列表
    /// </summary>
    public static void WriteXmlConfig()
    {
        File.WriteAllText(ConfigHelper._xmlPath + ZipConfigFile, JsonMapper.ToJson(XMlVersionsConfigList.Instance.ZipConfigList));
    }

    /// <summary>
    /// 读取 ConfigHelper._xmlPath 下的文件
    /// </summary>
    public static T FromBinFile<T>(string path)
    {
        // path is appended with no separator, so it must start with one, as ZipConfigFile does.
        return JsonMapper.ToObject<T>(File.ReadAllText(ConfigHelper._xmlPath + path));
    }
}
