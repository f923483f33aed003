/*
 * Keeps one lazily created instance with one message box and one loading indicator. Each is
 * instantiated from its ConfigHelper prefab under the given UI root on first use, or again after
 * it has been destroyed, and is simply reactivated on later calls.
 */
using UnityEngine;

/// <summary>
/// 消息框和加载提示
/// </summary>
public class Message
{
    private static Message _instance;

    public static Message Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Message();
            }
            return _instance;
        }
    }

    private GameObject _messageBox;
    private GameObject _load;

    public void ShowMessage(GameObject ui, string msg, EnumMessageButtons buttons = EnumMessageButtons.OK, EventDelegate.Callback ok = null, EventDelegate.Callback cancel = null)
    {
        _messageBox = Open(_messageBox, ConfigHelper._messageBoxPre, ui);
        _messageBox.GetComponent<ShowMessage>().Show(msg, buttons, ok, cancel);
    }

    /// <summary>
    /// 有确定回调时显示确定和取消
    /// </summary>
    public void ShowMessage(GameObject ui, string msg, EventDelegate.Callback ok, EventDelegate.Callback cancel = null)
    {
        ShowMessage(ui, msg, ok == null ? EnumMessageButtons.OK : EnumMessageButtons.OKCancel, ok, cancel);
    }

    public void ShowLoad(GameObject ui)
    {
        _load = Open(_load, ConfigHelper._loadGame, ui);
    }

    public void HideLoad()
    {
        if (_load)
        {
            _load.SetActive(false);
        }
    }

    public void CloseMessage()
    {
        if (_messageBox)
        {
            _messageBox.SetActive(false);
        }
        // Closing the message box also hides the loading indicator.
        HideLoad();
    }

    /// <summary>
    /// 在 UI 根下创建一次（切换场景销毁后重新创建），并显示
    /// </summary>
    private static GameObject Open(GameObject copy, GameObject prefab, GameObject ui)
    {
        // Unity's bool operator treats a destroyed copy as missing. The ui argument matters only
        // when a new copy is made; an existing copy stays under the root it was first given.
        if (!copy)
        {
            copy = (GameObject)UnityEngine.Object.Instantiate(prefab);
            copy.transform.parent = ui.transform;
        }
        copy.SetActive(true);
        return copy;
    }
}
