/*
 * Base MonoBehaviour for UI pages that send HTTP requests. RequestCookie can show a loading
 * overlay on Ui, stops with a network error when the device has no connection, and otherwise runs
 * RequestHelper.Request as a coroutine on this component. Failures return through RequestFail,
 * which ignores three specific codes and passes the text of any other code to the overridable
 * ShowMessage.
 */
using Entity;
using Entity.Enums;
using Entity.Response;
using UnityEngine;
using Entity.Web;

/// <summary>
/// 创建这个类主要是为了上层页面需要与HTTP和Message交互的方便化
/// </summary>
public class BaseScript : MonoBehaviour
{
    public GameObject Ui;
    public void RequestCookie<T>(string command, RequestHelper.RequestCallback<T> callback, bool isLogin = false ,bool isshow = true)
    {
        if (isshow)
        {
            // The overlay is shown before the reachability check, so the no-network path must hide
            // it again.
            Message.Instance.ShowLoad(Ui);
        }

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Message.Instance.HideLoad();
            RequestFail((int)MessageCode.MSGE_NETWORK_ERROR);
            return;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
        }

        // The coroutine belongs to this component and stops if its GameObject is deactivated or
        // destroyed.
        StartCoroutine(RequestHelper.Request<T>(command, callback, RequestFail, isLogin));
    }

    /// <summary>
    /// HTTP请求失败
    /// </summary>
    /// <param name="code"></param>
    void RequestFail(int code)
    {
        //加入GameTOour用到的Code！不走ShowMessage

        if (code == (int)MessageCode.MSGE_NOT_IN_MATCH)
        {
            return;
        }

        if (code == (int)MessageCode.MSGE_HAS_JOIN_INMAIN_ARENA)
        {
            return;
        }

        if (code == (int)MessageCode.MSGE_TOUR_CHALLENE_NO_TIMES)
        {
            return;
        }

        ShowMessage(ConfigHelper.GetMessagerCodeEnumDescription(code));
    }

    public virtual void ShowMessage(string msg)
    {
        Message.Instance.ShowMessage(Ui, msg);
    }
}
