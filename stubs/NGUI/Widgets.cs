// Replacement of NGUI 3 (global namespace), over the UnityEngine stand-in: widgets, buttons, inputs and bars that keep their values and show them in ToString().
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [field: SerializeField] public Color color { get; set; } = Color.white;
}

// ToString() is the text
public class UILabel : UIWidget
{
    [field: SerializeField] public string text { get; set; } = "";
    public override string ToString() { return text; }
}

// ToString() is the sprite name
public class UISprite : UIWidget
{
    [field: SerializeField] public string spriteName { get; set; }
    public override string ToString() { return spriteName; }
}

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    [field: SerializeField] public State state { get; set; }

    public virtual void SetState(State state, bool instant) { this.state = state; }
}

public class UIButton : UIButtonColor
{
    [field: SerializeField] public string normalSprite { get; set; }

    // kept by Selected(bool)
    [field: SerializeField] public bool isSelected { get; private set; }

    public void Selected(bool selected) { isSelected = selected; }

    public override string ToString()
    {
        return "selected=" + isSelected + " enabled=" + enabled + " state=" + state;
    }
}

// ToString() is the value
public class UIInput : MonoBehaviour
{
    [field: SerializeField] public string value { get; set; } = "";
    public override string ToString() { return value; }
}

// ToString() is the value (0..1)
public class UIProgressBar : MonoBehaviour
{
    [SerializeField] float mValue = 1f;
    // called when the value changes
    public System.Action onChange;
    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            if (onChange != null) onChange();
        }
    }
    public override string ToString() { return mValue.ToString(System.Globalization.CultureInfo.InvariantCulture); }
}

public class UIScrollBar : UIProgressBar { }

// dragged by its bar: when the bar's value changes, the view moves to x = -value × scrollDistance
public class UIScrollView : MonoBehaviour
{
    public UIScrollBar horizontalScrollBar;
    // how far the content can scroll along x: a plain value set by the scene
    public float scrollDistance;

    void Start() { horizontalScrollBar.onChange += OnScrollBar; }

    void OnScrollBar()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(-horizontalScrollBar.value * scrollDistance, p.y, p.z);
    }
}

public class UITable : MonoBehaviour
{
    public bool repositionNow;
}
