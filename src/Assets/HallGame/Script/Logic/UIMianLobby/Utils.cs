/*
 * Builds random display names by joining a random Prefix entry and a random Suffix entry from the
 * NameLibrary resource. The resource is parsed with LitJson once and cached.
 */
using UnityEngine;
using LitJson;

public class Utils
{
    private static JsonData _nameJsonData = null;

    public static string CreateRandomName()
    {
        if (_nameJsonData == null)
        {
          // Parsed only on the first call; later calls reuse the cached JsonData.
          _nameJsonData = JsonMapper.ToObject(Resources.Load("NameLibrary").ToString());
        }

        var prefixJsonData = _nameJsonData["Prefix"];
        var suffixJsonData = _nameJsonData["Suffix"];

        var prefixCount = prefixJsonData.Count;
        var suffixCount = suffixJsonData.Count;

        // An empty Prefix or Suffix array returns a fixed fallback name instead of indexing into
        // it.
        if (prefixCount <= 0 || suffixCount <= 0)
        {//暂时还没想到比较好的解决方案。先这样
            return "指尖篮球";
            
        }

        var prefixIndex = NGUITools.RandomRange(0, prefixCount-1);
        var suffixIndex = NGUITools.RandomRange(0, suffixCount-1); 

        var name = prefixJsonData[prefixIndex]["Name"].ToString() + suffixJsonData[suffixIndex]["Name"].ToString();
        Debug.Log(name);
        return name;
    }
}
