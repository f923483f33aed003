// Replacement of NGUI 3 (global namespace), over the UnityEngine stand-in: UITweener (linear factor advanced each frame by deltaTime/duration) and TweenScale.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    [SerializeField] float mFactor;
    [SerializeField] bool mForward = true;

    // current factor, 0..1
    public float tweenFactor { get { return mFactor; } }

    void Update()
    {
        float delta = duration > 0f ? Time.deltaTime / duration : 1f;
        mFactor += mForward ? delta : -delta;
        bool finished = mForward ? mFactor >= 1f : mFactor <= 0f;
        mFactor = Mathf.Clamp01(mFactor);
        Sample(mFactor, finished);
        if (finished) enabled = false;
    }

    public void Sample(float factor, bool isFinished) { OnUpdate(factor, isFinished); }

    protected abstract void OnUpdate(float factor, bool isFinished);

    protected void Toward(bool forward)
    {
        mForward = forward;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        mFactor = mForward ? 0f : 1f;
        Sample(mFactor, false);
    }

    // the tween of that type on go (added once), restarted from its beginning and enabled
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.mForward = true;
        comp.mFactor = 0f;
        comp.enabled = true;
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1, 1, 1);
    public Vector3 to = new Vector3(1, 1, 1);

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }

    public void Play() { Toward(true); }
    public void PlayForward() { Toward(true); }
}
