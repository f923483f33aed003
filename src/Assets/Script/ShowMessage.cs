/*
 * Drives an NGUI message box. Callers choose a Show overload with either text or a message code, a
 * button layout and optional OK and cancel callbacks. The final overload stores the callbacks,
 * sets the label and places the buttons. Click listeners are attached only while the object is
 * enabled, and either click hides the box before running its stored callback. Show itself never
 * activates the game object.
 */
using UnityEngine;

public class ShowMessage : BaseScript {
    private const string OkText = "确定";
    private const string CancelText = "取消";

    public UILabel lblMessage;
    public GameObject btnOk;
    public GameObject btnCancel;
    public UILabel lblOk;
    public UILabel lblCancel;

    EventDelegate.Callback okCallback;
    EventDelegate.Callback cancelCallBack;

    /// <summary>
    /// Local positions at a shared y of -80. A lone OK button sits centred at x 0. With two
    /// buttons, OK moves right to 124.9 and cancel moves left to -117.
    /// </summary>
    private static readonly Vector3 OkMidVec3 = new Vector3(0f, -80f, 0f);
    private static readonly Vector3 OkVecOk = new Vector3(124.9f, -80f, 0f);
    private static readonly Vector3 OkVecCancel = new Vector3(-117f, -80f, 0f);

    private void Awake() {
        btnOk.AddComponent<UIButton>();
        btnCancel.AddComponent<UIButton>();
    }

    void Start() {
    }

    void OnDisable() {
        // Removing the handlers here pairs with adding them in OnEnable, so repeated show and hide
        // cycles don't stack duplicates that would run a callback several times.
        UIEventListener.Get(btnOk).onClick -= okHandle;
        UIEventListener.Get(btnCancel).onClick -= cancelHandle;
    }

    void OnEnable() {
        UIEventListener.Get(btnOk).onClick += okHandle;
        UIEventListener.Get(btnCancel).onClick += cancelHandle;
    }

    void okHandle(GameObject go) {
        // Closing first deactivates the object, which triggers OnDisable and detaches the
        // listeners before the callback runs.
        this.CloseThis();
        Debug.Log("okHandle...");
        if (null != okCallback) {
            okCallback();
        }
    }

    void cancelHandle(GameObject go) {
        this.CloseThis();
        Debug.Log("cancelHandle...");
        if (null != cancelCallBack) {
            cancelCallBack();
        }
    }

    public void CloseThis() {
        NGUITools.SetActive(this.gameObject, false);
    }

    public void Show(int messageCode) {
        // Falls back to an OK-only box with no callbacks.
        Show(messageCode, EnumMessageButtons.OK, null, null);
    }

    public void Show(string message) {
        Show(message, EnumMessageButtons.OK, null, null);
    }

    public void Show(int messageCode, EventDelegate.Callback okCallback, EventDelegate.Callback cancelCallback) {
        // Supplying two callbacks implies the OK and cancel layout.
        Show(messageCode, EnumMessageButtons.OKCancel, okCallback, cancelCallback);
    }

    public void Show(int messageCode, EnumMessageButtons messageButtons, EventDelegate.Callback okCallback, EventDelegate.Callback cancelCallback) {
        // The message code is turned into display text through ConfigHelper before it is shown.
        string msg = ConfigHelper.GetMessagerCodeEnumDescription(messageCode);
        Show(msg, messageButtons, okCallback, cancelCallback);
    }

    /// <summary>
    /// 显示消息框
    /// </summary>
    public void Show(string msg, EnumMessageButtons messageButtons, EventDelegate.Callback okCallbackHandle, EventDelegate.Callback cancelCallbackHandle) {
        // Both fields are overwritten on every call, so passing null clears a callback left by an
        // earlier Show.
        okCallback = okCallbackHandle;
        cancelCallBack = cancelCallbackHandle;

        lblMessage.text = msg;
        // A layout value with no matching case leaves the buttons' visibility and positions as
        // they were last set.
        switch (messageButtons) {
            case EnumMessageButtons.OK:
            SetButton(true, false);
            btnOk.transform.localPosition = OkMidVec3;
            break;

            case EnumMessageButtons.OKCancel:
            SetButton(true, true);
            btnOk.transform.localPosition = OkVecOk;
            btnCancel.transform.localPosition = OkVecCancel;
            break;

            // Uses the same visible buttons and placement as OKCancel.
            case EnumMessageButtons.OKReturnCancel:
            SetButton(true, true);
            btnOk.transform.localPosition = OkVecOk;
            btnCancel.transform.localPosition = OkVecCancel;
            break;
        }
        // The button captions are reset on every call, whichever layout was chosen.
        SetButtonText();
    }

    private void SetButtonText() {
        lblOk.text = OkText;
        lblCancel.text = CancelText;
    }

    private void SetButton(bool hasOk, bool hasCancel) {
        btnOk.SetActive(hasOk);
        btnCancel.SetActive(hasCancel);
    }
}
