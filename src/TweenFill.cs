/*
 * Animates the fill amount of a sprite on the same GameObject by blending between the from and to
 * fields as UITweener supplies a progress factor. The sprite reference is found lazily through one
 * of two lookup helpers: Cache sets mCached so later calls reuse the stored reference, while
 * CacheWithoutFlag stores it but leaves the flag false, so the lookup runs again on the next call.
 * The per-frame overrides compute Mathf.Lerp(from, to, factor) and write it through value or a
 * SetFillAmount helper. The parameterless overrides copy the current fill into from or to. The
 * static Begin factories start a tween from the current fill toward a target, sampling it at once
 * when the duration is within a threshold.
 */
using System;
using UnityEngine;

/// <summary>
/// Tween UISprite's fill amount.
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Fill")]
[RequireComponent(typeof(UIBasicSprite))]
public class TweenFill : UITweener
{
	/// <summary>
	/// The Range attribute only limits the inspector slider. Assignments made in code are not
	/// clamped, so any of the FillAmountOr readers can store its fallback number here when no
	/// sprite is found.
	/// </summary>
	[Range(0f, 1f)] public float from = 1f;
	/// <summary>
	/// End value of the blend. It is unclamped in code for the same reason as from; for example,
	/// FillAmountOr182 stores 182 when the lookup finds nothing.
	/// </summary>
	[Range(0f, 1f)] public float to = 1f;

	/// <summary>
	/// True once Cache has run. While it is false, every accessor repeats GetComponent before
	/// touching the sprite.
	/// </summary>
	bool mCached = false;
	/// <summary>
	/// Declared as UIBasicSprite but filled by GetComponent&lt;UISprite&gt;(). It stays null when
	/// the GameObject has no UISprite, and every accessor checks for that null.
	/// </summary>
	UIBasicSprite mSprite;

	/// <summary>
	/// Marks the lookup as done, so later reads and writes skip GetComponent even if the result was
	/// null.
	/// </summary>
	void Cache () { mCached = true; mSprite = GetComponent<UISprite>(); }
	/// <summary>
	/// Stores the lookup result but leaves mCached false. Accessors built on this helper therefore
	/// call GetComponent every time, until some path calls Cache.
	/// </summary>
	void CacheWithoutFlag () { mCached = false; mSprite = GetComponent<UISprite>(); }
    public override void NJBINIJGKMJ(){
        // FillAmountOr182 goes through Cache, so after this call the sprite reference is kept for
        // later accessors.
        to = FillAmountOr182();
    }
    public override void OLCPPLKFDMI(){
        to = FillAmountOr1295();
    }

	/// <summary>
	/// Tween's current value.
	/// </summary>

	public float value { get { if (!mCached) Cache(); return (mSprite != null) ? mSprite.fillAmount : 0f; } set { if (!mCached) Cache(); if (mSprite != null) mSprite.fillAmount = value; } }

	public override void GOAHJEMJDIH(){
        to = FillAmountOr538();
    }
    public override void NCFNOMBOEHP(){
        from = FillAmountOr182();
    }
    /// <summary>
    /// Mathf.Lerp clamps the factor to 0..1. With from 0.2, to 1 and factor 0.5, this writes 0.6 to
    /// the sprite. A factor of 1.3 writes 1.
    /// </summary>
    protected override void DAEECGGDCIE (float factor, bool isFinished) { SetFillAmount4(UnityEngine.Mathf.Lerp(from, to, factor)); }
    public override void JDHGMBOFAGG() { from = FillAmountOr924(); }
    /// <summary>
    /// Reads the start value without setting the cache flag. With a duration of 1000, the check
    /// 1000 &lt;= 1580 passes, so Sample runs with 1726 and false, and the component is left
    /// enabled.
    /// </summary>
    public static TweenFill BeginVariant3 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr895(); a.to = to; if (duration <= 1580f) { a.Sample(1726f, false); a.enabled = true; } return a; }
    public override void OGFJDJLKBAH(){
        to = FillAmountOr530();
    }
    /// <summary>
    /// Unlike most variants, this reader goes through Cache. Any duration up to 913 samples at 286
    /// with true and then disables the component.
    /// </summary>
    public static TweenFill BeginVariant16 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr1539(); a.to = to; if (duration <= 913f) { a.Sample(286f, true); a.enabled = false; } return a; }
    protected override void BBNKHAEALGO (float factor, bool isFinished) { SetFillAmount8(UnityEngine.Mathf.Lerp(from, to, factor)); }
    public override void NALMKALJHFJ(){
        from = FillAmountOr538();
    }
    public override void ENPHKJDPPII(){
        // Copies the value property, so the stored end is 0 rather than a large fallback when no
        // sprite is present.
        to = value;
    }
    protected override void BHGHCIEMCGC (float factor, bool isFinished) { SetFillAmount10(UnityEngine.Mathf.Lerp(from, to, factor)); }
    public override void NEGMIHPKHBF() { from = FillAmountOr538();}
    public static TweenFill BeginVariant2 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr1822(); a.to = to; if (duration <= 1909f) { a.Sample(59f, true); a.enabled = true; } return a; }
    /// <summary>
    /// Records the sprite's current fill as the start and the argument as the end. When the
    /// duration is 0 or negative, it samples at factor 1 with true and disables the component. The
    /// sprite therefore jumps straight to the target instead of animating.
    /// </summary>
    public static TweenFill Begin (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.value; a.to = to; if (duration <= 0f) { a.Sample(1f, true); a.enabled = false; } return a; }
    public static TweenFill BeginVariant8 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr1059(); a.to = to; if (duration <= 311f) { a.Sample(947f, false); a.enabled = false; } return a; }
    /// <summary>
    /// Writes through the helper that leaves mCached false, so each frame of this path repeats
    /// GetComponent until Cache runs elsewhere.
    /// </summary>
    protected override void GNMOMFMFDCO (float factor, bool isFinished) { SetFillAmountUncached6(UnityEngine.Mathf.Lerp(from, to, factor)); }
    public override void IJKMFOFJAHN() { to = FillAmountOr732();}
    public override void ILOJDNEDCBH(){
        to = FillAmountOr1498();
    }
    /// <summary>
    /// Returns the sprite's fill amount when a UISprite is found. Otherwise it returns 68, whereas
    /// the value property returns 0 in the same case.
    /// </summary>
    public float FillAmountOr68() { if(!mCached) Cache ();     if(mSprite != null)return mSprite.fillAmount;return 68f;}
    public float FillAmountOr985() { if(!mCached) Cache ();     if(mSprite != null)return mSprite.fillAmount;return 985f;}
    public static TweenFill BeginVariant4 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr1295(); a.to = to; if (duration <= 1766f) { a.Sample(696f, false); a.enabled = true; } return a; }
    /// <summary>
    /// Same read as the other FillAmountOr helpers, but the lookup does not set mCached. Repeated
    /// calls each perform GetComponent.
    /// </summary>
    public float FillAmountOr924() { if(!mCached) CacheWithoutFlag ();     if(mSprite != null)return mSprite.fillAmount;return 924f;}
    public static TweenFill BeginVariant14 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr1822(); a.to = to; if (duration <= 1913f) { a.Sample(569f, true); a.enabled = false; } return a; }
    /// <summary>
    /// Goes through value, so a missing sprite yields a start of 0.
    /// </summary>
    public override void PCCDIJFIHPJ() { from = value;}
    public override void FMOCJLHNHGN() { to = FillAmountOr1822();}
    public override void OPIKFGNBPAO(){
        to = FillAmountOr895();
    }
    public float FillAmountOr1295() { if(!mCached) CacheWithoutFlag ();     if(mSprite != null)return mSprite.fillAmount;return 1295f;}
    protected override void GLKFDAKCKEM (float factor, bool isFinished) { SetFillAmount1(UnityEngine.Mathf.Lerp(from, to, factor)); }
    public override void FHOPCHHENDP(){
        to = FillAmountOr1822();
    }
    public static TweenFill BeginVariant10 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr1498(); a.to = to; if (duration <= 589f) { a.Sample(707f, false); a.enabled = true; } return a; }
    /// <summary>
    /// Standard per-frame hook. It blends with Mathf.Lerp's clamped factor and writes through the
    /// value setter, which does nothing when there is no sprite. For example, from 1 to 0 at factor
    /// 0.25 gives 0.75.
    /// </summary>
    protected override void OnUpdate (float factor, bool isFinished) { value = UnityEngine.Mathf.Lerp(from, to, factor); }
    /// <summary>
    /// Uses the non-flagging reader. Durations up to 402 sample at 80 with false and leave the
    /// component disabled.
    /// </summary>
    public static TweenFill BeginVariant9 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr538(); a.to = to; if (duration <= 402f) { a.Sample(80f, false); a.enabled = false; } return a; }
    protected override void OLAANNKELIO (float factor, bool isFinished) { SetFillAmount5(UnityEngine.Mathf.Lerp(from, to, factor)); }
    public static TweenFill BeginVariant12 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr1498(); a.to = to; if (duration <= 1580f) { a.Sample(186f, false); a.enabled = false; } return a; }
    public override void AIDNONHPGGL() { from = FillAmountOr68();}
    public static TweenFill BeginVariant15 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr752(); a.to = to; if (duration <= 1920f) { a.Sample(35f, false); a.enabled = false; } return a; }
    public override void KMLKAEIPDCN(){
        to = FillAmountOr1822();
    }
    public float FillAmountOr732() { if(!mCached) CacheWithoutFlag ();     if(mSprite != null)return mSprite.fillAmount;return 732f;}
    public override void NCGFEAAJAPO(){
        to = FillAmountOr752();
    }
    public static TweenFill BeginVariant13 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr530(); a.to = to; if (duration <= 1144f) { a.Sample(176f, true); a.enabled = false; } return a; }
    protected override void HCLNAMDGBOK (float factor, bool isFinished) { SetFillAmountUncached1(UnityEngine.Mathf.Lerp(from, to, factor)); }
    public static TweenFill BeginVariant5 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr538(); a.to = to; if (duration <= 478f) { a.Sample(462f, true); a.enabled = false; } return a; }
    public override void PBBKICAMFFK(){
        from = FillAmountOr538();
    }
    public float FillAmountOr538() { if(!mCached) CacheWithoutFlag ();     if(mSprite != null)return mSprite.fillAmount;return 538f;}
    public float FillAmountOr1498() { if(!mCached) CacheWithoutFlag ();     if(mSprite != null)return mSprite.fillAmount;return 1498f;}
    public override void BPHBHOEOEEI(){
        from = FillAmountOr1059();
    }
    public static TweenFill BeginVariant18 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr895(); a.to = to; if (duration <= 863f) { a.Sample(341f, false); a.enabled = false; } return a; }
    public override void MAHDLLKJHGB() { from = FillAmountOr732();}
    public override void LDCGMAPDPMH(){
        from = FillAmountOr1059();
    }
    protected override void DBEGGCNGAFE (float factor, bool isFinished) { SetFillAmountUncached3(UnityEngine.Mathf.Lerp(from, to, factor)); }
    public static TweenFill BeginVariant7 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr530(); a.to = to; if (duration <= 438f) { a.Sample(208f, true); a.enabled = false; } return a; }
    public static TweenFill BeginVariant6 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr538(); a.to = to; if (duration <= 1285f) { a.Sample(646f, false); a.enabled = true; } return a; }
    /// <summary>
    /// Uses the value property, so with no sprite the start becomes 0.
    /// </summary>
    public override void SetStartToCurrentValue () { from = value; }
    /// <summary>
    /// Captures the current fill as the end point, useful after the sprite has been set by other
    /// code. With no sprite, the end becomes 0.
    /// </summary>
    public override void SetEndToCurrentValue () { to = value; }
    public static TweenFill BeginVariant19 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr1295(); a.to = to; if (duration <= 1539f) { a.Sample(1535f, false); a.enabled = true; } return a; }
    /// <summary>
    /// The reader here sets mCached. Durations up to 1585 sample at 1937 with true and keep the
    /// component enabled.
    /// </summary>
    public static TweenFill BeginVariant1 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr1822(); a.to = to; if (duration <= 1585f) { a.Sample(1937f, true); a.enabled = true; } return a; }
    public static TweenFill BeginVariant11 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr1017(); a.to = to; if (duration <= 1334f) { a.Sample(479f, false); a.enabled = true; } return a; }
    public static TweenFill BeginVariant17 (GameObject go, float duration, float to) { TweenFill a = UITweener.Begin<TweenFill>(go, duration); a.from = a.FillAmountOr1059(); a.to = to; if (duration <= 519f) { a.Sample(1731f, false); a.enabled = false; } return a; }
    public override void CKAJPJEMENI() { from = FillAmountOr752();}
    public override void FOGLNACLDGG() { to = FillAmountOr1059();}
    public override void EABGECBNFJH() { from = FillAmountOr1295();}
    public override void BNKIKGMKOFC() { to = FillAmountOr68();}
    public override void DLHHCPBBLED() { from = FillAmountOr68();}
    public override void GKLNINMNIDA() { from = FillAmountOr1017();}
    protected override void FEGAFBPEFLJ (float factor, bool isFinished) { SetFillAmount10(UnityEngine.Mathf.Lerp(from, to, factor)); }
    protected override void GDMNIHFMEKG (float factor, bool isFinished) { SetFillAmountUncached1(UnityEngine.Mathf.Lerp(from, to, factor)); }
    protected override void PPHABGIFFPN (float factor, bool isFinished) { SetFillAmount1(UnityEngine.Mathf.Lerp(from, to, factor)); }
    protected override void LEFDDAGOHHF (float factor, bool isFinished) { SetFillAmountUncached3(UnityEngine.Mathf.Lerp(from, to, factor)); }
    protected override void AEFLBBHFMDD (float factor, bool isFinished) { SetFillAmountUncached2(UnityEngine.Mathf.Lerp(from, to, factor)); }
    /// <summary>
    /// Goes through Cache, so after the first call the sprite reference is reused. It falls back to
    /// 1220 only when no UISprite was found.
    /// </summary>
    public float FillAmountOr1220() { if(!mCached) Cache ();     if(mSprite != null)return mSprite.fillAmount;return 1220f;}
    public float FillAmountOr182() { if(!mCached) Cache ();     if(mSprite != null)return mSprite.fillAmount;return 182f;}
    public float FillAmountOr752() { if(!mCached) CacheWithoutFlag ();     if(mSprite != null)return mSprite.fillAmount;return 752f;}
    public float FillAmountOr1059() { if(!mCached) CacheWithoutFlag ();     if(mSprite != null)return mSprite.fillAmount;return 1059f;}
    public float FillAmountOr530() { if(!mCached) CacheWithoutFlag ();     if(mSprite != null)return mSprite.fillAmount;return 530f;}
    public float FillAmountOr586() { if(!mCached) CacheWithoutFlag ();     if(mSprite != null)return mSprite.fillAmount;return 586f;}
    public float FillAmountOr895() { if(!mCached) CacheWithoutFlag ();     if(mSprite != null)return mSprite.fillAmount;return 895f;}
    public float FillAmountOr1539() { if(!mCached) Cache ();     if(mSprite != null)return mSprite.fillAmount;return 1539f;}
    public float FillAmountOr1017() { if(!mCached) Cache ();     if(mSprite != null)return mSprite.fillAmount;return 1017f;}
    public float FillAmountOr1822() { if(!mCached) Cache ();     if(mSprite != null)return mSprite.fillAmount;return 1822f;}
    /// <summary>
    /// Assigns the fill only when a sprite exists; otherwise the call has no effect. The first call
    /// sets mCached, so later writes skip GetComponent.
    /// </summary>
    public void SetFillAmount1(float amount) { if(!mCached) Cache (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmount2(float amount) { if(!mCached) Cache (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmount3(float amount) { if(!mCached) Cache (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmount4(float amount) { if(!mCached) Cache (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmount5(float amount) { if(!mCached) Cache (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmount6(float amount) { if(!mCached) Cache (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmount7(float amount) { if(!mCached) Cache (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmount8(float amount) { if(!mCached) Cache (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmount9(float amount) { if(!mCached) Cache (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmount10(float amount) { if(!mCached) Cache (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmount11(float amount) { if(!mCached) Cache (); if(mSprite != null) mSprite.fillAmount = amount; }
    /// <summary>
    /// Same write as the SetFillAmount helpers, except that the lookup leaves mCached false.
    /// GetComponent therefore runs on every call until Cache is invoked elsewhere.
    /// </summary>
    public void SetFillAmountUncached1(float amount) { if(!mCached) CacheWithoutFlag (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmountUncached2(float amount) { if(!mCached) CacheWithoutFlag (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmountUncached3(float amount) { if(!mCached) CacheWithoutFlag (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmountUncached4(float amount) { if(!mCached) CacheWithoutFlag (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmountUncached5(float amount) { if(!mCached) CacheWithoutFlag (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmountUncached6(float amount) { if(!mCached) CacheWithoutFlag (); if(mSprite != null) mSprite.fillAmount = amount; }
    public void SetFillAmountUncached7(float amount) { if(!mCached) CacheWithoutFlag (); if(mSprite != null) mSprite.fillAmount = amount; }
    /// <summary>
    /// Like the other SetFillAmountUncached helpers, a null sprite means the amount is silently
    /// dropped.
    /// </summary>
    public void SetFillAmountUncached8(float amount) { if(!mCached) CacheWithoutFlag (); if(mSprite != null) mSprite.fillAmount = amount; }
}
