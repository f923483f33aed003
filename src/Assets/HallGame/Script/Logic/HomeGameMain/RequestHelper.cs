/*
 * Builds server URLs and fetches them as Unity coroutines. RequestParameter appends query pairs in
 * order, and BuildRequestUrl joins ConfigHelper.WWWGetPath, controller, action and query. Request
 * waits for the WWW, keeps the login's session cookie for every later call and maps the JSON reply
 * to T.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Entity.Enums;
using Games.UnityBall.Entity;
using LitJson;
using UnityEngine;

/// <summary>
/// 请求参数：按添加顺序拼成查询串，键自带 "&"（如 "&p"），值做 URL 转义
/// </summary>
public class RequestParameter
{
    private StringBuilder _query = new StringBuilder();

    public void Add(string key, object value)
    {
        _query.Append(key).Append('=').Append(Uri.EscapeDataString(value + string.Empty));
    }

    public override string ToString()
    {
        return _query.ToString();
    }
}

/// <summary>
/// HTTP 请求
/// </summary>
public class RequestHelper
{
    public delegate void RequestCallback<T>(T result);

    /// <summary>
    /// 登录时服务器返回的会话 Cookie（如 "session=xxx"）
    /// </summary>
    private static string _cookie;

    public static string BuildRequestUrl(string controller, string action, RequestParameter p = null)
    {
        // When p is null the URL ends in a bare ?; RequestAPI.Buy gives Shop/buy?i=3 for index 3.
        return ConfigHelper.WWWGetPath + controller + "/" + action + "?" + p;
    }

    /// <summary>
    /// 发出请求：网络失败时 fail(MSGE_NETWORK_ERROR)；Code 不为 0 时 fail(Code)，然后总是 callback(result)
    /// </summary>
    public static IEnumerator Request<T>(string url, RequestCallback<T> callback, Action<int> fail, bool isLogin)
    {
        Dictionary<string, string> headers = new Dictionary<string, string>();
        if (_cookie != null)
        {
            headers["Cookie"] = _cookie;
        }
        WWW www = new WWW(url, null, headers);
        yield return www;
        Message.Instance.HideLoad();
        if (!string.IsNullOrEmpty(www.error))
        {
            fail((int)MessageCode.MSGE_NETWORK_ERROR);
            yield break;
        }
        string cookie;
        if (isLogin && www.responseHeaders.TryGetValue("SET-COOKIE", out cookie))
        {
            // Keeps only the name=value part before the first semicolon, and only on login
            // requests.
            _cookie = cookie.Split(';')[0];
        }
        T result = JsonMapper.ToObject<T>(www.text);
        // T must derive from RTBase, or the as-cast gives null and this line throws.
        int code = (result as RTBase).Code;
        if (code != 0)
        {
            fail(code);
        }
        callback(result);
    }
}
