/*
 * Downloads each file queued in XMlVersionsConfigList.NeedDownloadList on its own background
 * thread, writes it under patch, and marks the matching menu bundle as finished in ConfigHelper.
 */
using Assets.Scripts.Script.Manager;
using UnityEngine;
using LitJson;
using Entity;
using Entity.Response;
using Game.Utils;
using Ps;
using System.IO;
using System.Net;
using System.Threading;


public static class Versions
{
    

    public static string patch = string.Empty;
    public static void GetVersions()
    {
        foreach (var item in XMlVersionsConfigList.Instance.NeedDownloadList)
        {
            // Threads are started and never joined, so GetVersions returns at once; patch must
            // already be set because each thread reads it.
            Thread thread = new Thread(new ParameterizedThreadStart(DownAsset));
            thread.Start(item.Value);
        }
    }
    static void DownAsset(object file)
    {
        XmlVersions item = (XmlVersions)file;
        try
        {
            // 下载线程里不能用 WWW（只能在主线程），用 WebClient 同步下载完再写文件
            using (WebClient w = new WebClient())
                File.WriteAllBytes(patch + item.FileName, w.DownloadData(ConfigHelper.WWWGetPath + item.ZipPatch));
            // These flags are set only after a successful write. A WebException skips them and is
            // swallowed, so the flag stays false.
            if (item.FileName == "GameMenuRoot.assetbundle")
                ConfigHelper.File1IsEnd = true;
            if (item.FileName == "GameMenuScene.assetbundle")
                ConfigHelper.File2IsEnd = true;
            if (item.FileName == "GameMenuLight.assetbundle")
                ConfigHelper.File3IsEnd = true;
        }
        catch (WebException)
        {
        }
    }
}
