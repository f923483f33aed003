using Assets.Scripts.Script.Manager;
using UnityEngine;
using LitJson;
using Entity;
using Entity.Response;
using Game.Utils;
using Ps;
using System.IO;
using System.Threading;


public static class Versions
{
    

    public static string patch = string.Empty;
    public static void GetVersions()
    {
        foreach (var item in XMlVersionsConfigList.Instance.NeedDownloadList)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(DownAsset));
            thread.Start(item.Value);
        }
    }
    static void DownAsset(object file)
    {
        XmlVersions item = (XmlVersions)file;
        WWW w = new WWW(ConfigHelper.WWWGetPath + item.ZipPatch);
        if (w.isDone && string.IsNullOrEmpty(w.error))
        {
            File.WriteAllBytes(patch + item.FileName, w.bytes);
            if (item.FileName == "GameMenuRoot.assetbundle")
                ConfigHelper.File1IsEnd = true;
            if (item.FileName == "GameMenuScene.assetbundle")
                ConfigHelper.File2IsEnd = true;
            if (item.FileName == "GameMenuLight.assetbundle")
                ConfigHelper.File3IsEnd = true;
        }
    }
}
