// Stand-in for the NGUI UI library (not a rebuild): the tween base class and ActiveAnimation.
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;

// Moves a factor 0..1 over `duration` seconds on the engine's frames and hands it to the subclass's
// OnUpdate. A Once tween that reaches its end disables itself and runs onFinished.
public abstract class UITweener : MonoBehaviour
{
    /// <summary>
    /// Drives tween subclasses by advancing and easing a factor each frame before passing it to
    /// OnUpdate, and plays Animation clips while signalling their end through onFinished, with each
    /// class's static current set during those callbacks.
    /// </summary>
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
    public enum Style { Once, Loop, PingPong }

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public GameObject eventReceiver;
    public string callWhenFinished;

    bool mStarted;
    float mStartTime, mFactor, mSign = 1f;

    public float amountPerDelta => duration > 0f ? mSign / duration : 1000f * mSign;

    protected abstract void OnUpdate(float factor, bool isFinished);

    public virtual void SetStartToCurrentValue() { }
    public virtual void SetEndToCurrentValue() { }

    protected virtual void Start() { Update(); }

    protected void Update()
    {
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        float time = ignoreTimeScale ? RealTime.time : Time.time;
        if (!mStarted) { delta = 0f; mStarted = true; mStartTime = time + delay; }
        if (time < mStartTime) return;

        mFactor += duration > 0f ? amountPerDelta * delta : mSign;
        if (style == Style.Loop) { if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor); }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 2f - mFactor; mSign = -mSign; }
            else if (mFactor < 0f) { mFactor = -mFactor; mSign = -mSign; }
            mFactor = Mathf.Clamp01(mFactor);
        }

        if (style == Style.Once && (duration <= 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            if (current != this)
            {
                UITweener before = current;
                current = this;
                EventDelegate.Execute(onFinished);
                if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
                    eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
                current = before;
            }
        }
        else Sample(mFactor, false);
    }

    protected virtual void OnDisable() { mStarted = false; }

    public void Sample(float factor, bool isFinished)
    {
        float v = Mathf.Clamp01(factor);
        // Only these three curves exist here, and the eased value goes straight to OnUpdate,
        // whereas NGUI also offers bounce methods and passes the value through the tween's
        // animationCurve.
        if (method == Method.EaseIn) v = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - v));
        else if (method == Method.EaseOut) v = Mathf.Sin(0.5f * Mathf.PI * v);
        else if (method == Method.EaseInOut) v -= Mathf.Sin(v * 2f * Mathf.PI) / (2f * Mathf.PI);
        OnUpdate(v, isFinished);
    }

    // Finds or adds the tween on go and restarts it forward from 0 over the given duration.
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.mSign = 1f;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.onFinished.Clear();
        comp.enabled = true;
        return comp;
    }

    // Further overridable slots that src's tweens fill; the tween cycle itself calls none of them.
    protected virtual void AEFLBBHFMDD(float f, bool d) { } protected virtual void AMNIFNMNCAG(float f, bool d) { }
    protected virtual void BBNKHAEALGO(float f, bool d) { } protected virtual void BHGHCIEMCGC(float f, bool d) { }
    protected virtual void DAEECGGDCIE(float f, bool d) { } protected virtual void DBEGGCNGAFE(float f, bool d) { }
    protected virtual void DOHIIEONLDG(float f, bool d) { } protected virtual void FEGAFBPEFLJ(float f, bool d) { }
    protected virtual void GDMNIHFMEKG(float f, bool d) { } protected virtual void GFJCFIEOEMO(float f, bool d) { }
    protected virtual void GLKFDAKCKEM(float f, bool d) { } protected virtual void GNCAPMJMIMP(float f, bool d) { }
    protected virtual void GNMOMFMFDCO(float f, bool d) { } protected virtual void HCLNAMDGBOK(float f, bool d) { }
    protected virtual void HOAMCNLJKJF(float f, bool d) { } protected virtual void INEBHOGDINH(float f, bool d) { }
    protected virtual void INPDLIFOIBP(float f, bool d) { } protected virtual void KDKNPFBDNEK(float f, bool d) { }
    protected virtual void KPFFGEHCMJN(float f, bool d) { } protected virtual void LEFDDAGOHHF(float f, bool d) { }
    protected virtual void MLAKBOOHLBO(float f, bool d) { } protected virtual void NGLLKDEIIFM(float f, bool d) { }
    protected virtual void OANFKJDJNII(float f, bool d) { } protected virtual void OLAANNKELIO(float f, bool d) { }
    protected virtual void PPHABGIFFPN(float f, bool d) { }
    public virtual void ACOCAPDCALC() { } public virtual void AIDNONHPGGL() { } public virtual void AJPLKIPDCDI() { }
    public virtual void ANDFOOCFAKD() { } public virtual void BECELNLNCKM() { } public virtual void BNKIKGMKOFC() { }
    public virtual void BOHCNNIBPBG() { } public virtual void BPHBHOEOEEI() { } public virtual void CKAJPJEMENI() { }
    public virtual void COEGOOKDOHH() { } public virtual void DAEBHADIKON() { } public virtual void DLHHCPBBLED() { }
    public virtual void DOAPBOPDBML() { } public virtual void EABGECBNFJH() { } public virtual void EFLBBBDMOIA() { }
    public virtual void EGIHAMEFLHF() { } public virtual void ENLKCNOJNDP() { } public virtual void ENPHKJDPPII() { }
    public virtual void EOGNPNAHEHD() { } public virtual void FHOPCHHENDP() { } public virtual void FMOCJLHNHGN() { }
    public virtual void FOGLNACLDGG() { } public virtual void GKLNINMNIDA() { } public virtual void GOAHJEMJDIH() { }
    public virtual void HCOMPPINGMM() { } public virtual void HEDMJDCJCKJ() { } public virtual void HIBCOOJFKJK() { }
    public virtual void HPAFMCMPODN() { } public virtual void IHKJICMJJPF() { } public virtual void IJKMFOFJAHN() { }
    public virtual void ILOJDNEDCBH() { } public virtual void JDHGMBOFAGG() { } public virtual void KMLKAEIPDCN() { }
    public virtual void LDCGMAPDPMH() { } public virtual void LECKHDFNFKP() { } public virtual void LGLDCMEAAPK() { }
    public virtual void LKKNGKCLHEN() { } public virtual void MAHDLLKJHGB() { } public virtual void MCAABHLHFGC() { }
    public virtual void MIKFLLAFMID() { } public virtual void MMBHENOLLLD() { } public virtual void MNIAIJKMNJA() { }
    public virtual void NALMKALJHFJ() { } public virtual void NCFNOMBOEHP() { } public virtual void NCGFEAAJAPO() { }
    public virtual void NCJOAOIFOFI() { } public virtual void NEGMIHPKHBF() { } public virtual void NJBINIJGKMJ() { }
    public virtual void OGFJDJLKBAH() { } public virtual void OLCPPLKFDMI() { } public virtual void OPIKFGNBPAO() { }
    public virtual void PBBKICAMFFK() { } public virtual void PBOADKCCIBC() { } public virtual void PCBHJPAHIEB() { }
    public virtual void PCCDIJFIHPJ() { }
}

// Plays a legacy Animation clip (or an Animator state) forward or back and reports its end through onFinished.
public class ActiveAnimation : MonoBehaviour
{
    public static ActiveAnimation current;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    Animation mAnim;
    Animator mAnimator;
    string mClip = "";
    Direction mLastDirection = Direction.Toggle, mDisableDirection = Direction.Toggle;
    bool mNotify;

    public bool isPlaying
    {
        get
        {
            if (mAnim == null) return false;
            AnimationState st = mAnim[mClip];
            if (st == null) return mAnim.isPlaying;
            return st.enabled && (st.speed < 0f ? st.time > 0f : st.time < st.length);
        }
    }

    public void Reset()
    {
        AnimationState st = mAnim != null ? mAnim[mClip] : null;
        if (st != null) st.time = mLastDirection == Direction.Reverse ? st.length : 0f;
    }

    void Play(string clipName, Direction dir)
    {
        if (dir == Direction.Toggle) dir = mLastDirection != Direction.Forward ? Direction.Forward : Direction.Reverse;
        mLastDirection = dir;
        mNotify = true;
        enabled = true;
        if (mAnim != null)
        {
            mClip = string.IsNullOrEmpty(clipName) ? (mAnim.clip != null ? mAnim.clip.name : "") : clipName;
            if (!mAnim.Play(mClip)) return;
            AnimationState st = mAnim[mClip];
            if (dir == Direction.Reverse && st.time <= 0f) st.time = st.length;
            st.speed = Mathf.Abs(st.speed) * (int)dir;
        }
        else if (mAnimator != null)
        {
            // The stand-in Animator has no state lengths, so its play counts as done on the next frame.
            mAnimator.enabled = true;
            mAnimator.Play(clipName);
        }
    }

    void Update()
    {
        if (!mNotify || isPlaying) return;
        mNotify = false;
        current = this;
        EventDelegate.Execute(onFinished);
        current = null;
        if (mDisableDirection != Direction.Toggle && mLastDirection == mDisableDirection) NGUITools.SetActive(gameObject, false);
        enabled = false;
    }

    static ActiveAnimation Prepare(GameObject go, EnableCondition enableBeforePlay, DisableCondition disableCondition)
    {
        if (!NGUITools.GetActive(go))
        {
            if (enableBeforePlay != EnableCondition.EnableThenPlay) return null;
            NGUITools.SetActive(go, true);
        }
        ActiveAnimation aa = go.GetComponent<ActiveAnimation>();
        if (aa == null) aa = go.AddComponent<ActiveAnimation>();
        aa.mDisableDirection = (Direction)(int)disableCondition;
        aa.onFinished.Clear();
        return aa;
    }

    public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
    {
        if (anim == null) return null;
        ActiveAnimation aa = Prepare(anim.gameObject, enableBeforePlay, disableCondition);
        if (aa == null) return null;
        aa.mAnim = anim;
        aa.Play(clipName, playDirection);
        return aa;
    }

    public static ActiveAnimation Play(Animator anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
    {
        if (anim == null) return null;
        ActiveAnimation aa = Prepare(anim.gameObject, enableBeforePlay, disableCondition);
        if (aa == null) return null;
        aa.mAnimator = anim;
        aa.Play(clipName, playDirection);
        return aa;
    }
}
