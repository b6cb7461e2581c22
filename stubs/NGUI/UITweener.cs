// Stand-in for NGUI's tweens (UITweener, TweenAlpha, TweenColor, TweenPosition). An enabled tween
// plays from its current factor toward its end over `duration` seconds of scaled time (unless
// ignoreTimeScale), applying itself each Update; at the end it disables itself and runs onFinished.
// Toggle() plays it the other way.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    /// <summary>NGUI's switch for real time; here scaled time is the default.</summary>
    public bool ignoreTimeScale;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    [SerializeField] float mFactor;
    [SerializeField] float mAmountPerDelta = 1000f;

    /// <summary>Signed progress a second: 1/duration forward, negative when playing in reverse.</summary>
    public float amountPerDelta
    {
        get
        {
            float amount = duration > 0f ? 1f / duration : 1000f;
            return mAmountPerDelta < 0f ? -amount : amount;
        }
    }

    void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        mFactor += amountPerDelta * delta;
        if (duration == 0f || mFactor > 1f || mFactor < 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            OnUpdate(mFactor, true);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else OnUpdate(mFactor, false);
    }

    /// <summary>Plays it the other way from where it is (forward when it is at the start).</summary>
    public void Toggle()
    {
        mAmountPerDelta = mFactor > 0f ? -amountPerDelta : System.Math.Abs(amountPerDelta);
        enabled = true;
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Takes the object's present value as the tween's from.</summary>
    public virtual void SetStartToCurrentValue() { }
}

/// <summary>Fades the UIWidget on its object, or else its SpriteRenderer.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    public float value
    {
        get
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null) return widget.alpha;
            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            return sr != null ? sr.color.a : 1f;
        }
        set
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null) { widget.alpha = value; return; }
            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            if (sr != null) { Color c = sr.color; c.a = value; sr.color = c; }
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) => value = from + (to - from) * factor;
    public override void SetStartToCurrentValue() => from = value;
}

/// <summary>Changes the colour of the UIWidget on its object, or else its SpriteRenderer.</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    public Color value
    {
        get
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null) return widget.color;
            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            return sr != null ? sr.color : Color.white;
        }
        set
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null) { widget.color = value; return; }
            SpriteRenderer sr = GetComponent<SpriteRenderer>();
            if (sr != null) sr.color = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) => value = Color.Lerp(from, to, factor);
    public override void SetStartToCurrentValue() => from = value;
}

/// <summary>Moves its object's local position.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Vector3 value
    {
        get => transform.localPosition;
        set => transform.localPosition = value;
    }

    protected override void OnUpdate(float factor, bool isFinished) => value = from + (to - from) * factor;
    public override void SetStartToCurrentValue() => from = value;
}
