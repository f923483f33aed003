// Replacement of NGUI 3 (global namespace), over the UnityEngine stand-in: UIEventListener, EventDelegate, NGUITools, UICamera.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    // raised by a click on the object (host: SendMessage("OnClick"))
    void OnClick() { if (onClick != null) onClick(gameObject); }

    // the listener of go, added once
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener l = go.GetComponent<UIEventListener>();
        if (l == null) l = go.AddComponent<UIEventListener>();
        return l;
    }
}

public class EventDelegate
{
    public delegate void Callback();
}

public static class NGUITools
{
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.gameObject.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    // inclusive at both ends
    public static int RandomRange(int min, int max)
    {
        if (min == max) return min;
        return Random.Range(min, max + 1);
    }

    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

public class UICamera : MonoBehaviour
{
    // nothing is drawn, so no widget is under the pointer
    public static bool Raycast(Vector3 inPos) { return false; }
}
