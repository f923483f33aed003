using Assets.Scripts.Script.Manager;
using UnityEngine;
using LitJson;
using Entity;
using Entity.Response;
using Game.Utils;
using Ps;


public static class Versions
{
    

    public static string patch = string.Empty;
    public static void GetVersions()
    {
    }
    static void DownAsset(object file)
    {
    }
}
