/*
 * Drives the alpha of whichever target the GameObject offers, checked in order: a UIRect, then a
 * SpriteRenderer, then a Renderer's material, and finally a UIRect in its children. Lookup finds
 * and stores these targets on first use, and ReadAlpha and WriteAlpha apply the same priority
 * order. Every getter, setter and update override goes through those two methods. The static Begin
 * family creates a tween whose start is the current alpha and whose end is the given alpha,
 * optionally sampling it at once. Updates interpolate linearly between from and to and write the
 * result.
 */
using UnityEngine;

/// <summary>
/// Tween the object's alpha.
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Alpha")]
public class TweenAlpha : UITweener
{
	/// <summary>
	/// Start and end alpha, limited to 0..1 in the inspector; with from 1, to 0 and factor 0.25 the
	/// update overrides write 0.75.
	/// </summary>
	[Range(0f, 1f)] public float from = 1f;
	[Range(0f, 1f)] public float to = 1f;

	/// <summary>
	/// Set only by Lookup; while true, accessors skip the component search.
	/// </summary>
	bool mCached = false;
	UIRect mRect;
	Material mMat;
	SpriteRenderer mSr;

	/// <summary>
	/// The cached argument decides whether later accessors may skip this search. A UIRect or
	/// SpriteRenderer on the object wins; the Renderer material is tried only when both are
	/// missing, and children are searched for a UIRect only when that also yields nothing.
	/// </summary>
	void Lookup (bool cached)
	{
		mCached = cached;
		mRect = GetComponent<UIRect>();
		mSr = GetComponent<SpriteRenderer>();

		// mMat is not cleared when a UIRect or SpriteRenderer is found, but ReadAlpha and
		// WriteAlpha check those two first, so a material kept from an earlier lookup is not used
		// then.
		if (mRect == null && mSr == null)
		{
			Renderer ren = GetComponent<Renderer>();
			if (ren != null) mMat = ren.material;
			if (mMat == null) mRect = GetComponentInChildren<UIRect>();
		}
	}

	/// <summary>
	/// These wrappers differ only in name; each marks the lookup as cached, so later accessors
	/// reuse the stored targets.
	/// </summary>
	void Cache () { Lookup(true); }
	void CacheB () { Lookup(true); }
	void CacheC () { Lookup(true); }
	void CacheD () { Lookup(true); }
	void CacheE () { Lookup(true); }
	void CacheF () { Lookup(true); }
	void CacheG () { Lookup(true); }

	/// <summary>
	/// These pass false, leaving mCached false, so the next accessor repeats the full component
	/// search.
	/// </summary>
	void CacheFinish () { Lookup(false); }
	void CacheFinishB () { Lookup(false); }
	void CacheFinishC () { Lookup(false); }
	void CacheFinishD () { Lookup(false); }
	void CacheFinishE () { Lookup(false); }

	[System.Obsolete("Use 'value' instead")]
	public float alpha { get { return this.value; } set { this.value = value; } }

	/// <summary>
	/// Tween's current value.
	/// </summary>

	public float value
	{
		// Resolves targets on first read; with no target at all it reports 1.
		get
		{
			if (!mCached) Cache();
			return ReadAlpha(1f);
		}
		set
		{
			if (!mCached) Cache();
			WriteAlpha(value);
		}
	}

	/// <summary>
	/// Checks targets in the same priority order as WriteAlpha; fallback is returned only when none
	/// was found.
	/// </summary>
	float ReadAlpha (float fallback)
	{
		if (mRect != null) return mRect.alpha;
		if (mSr != null) return mSr.color.a;
		return mMat != null ? mMat.color.a : fallback;
	}

	/// <summary>
	/// With no target found, the write is silently dropped.
	/// </summary>
	void WriteAlpha (float val)
	{
		if (mRect != null)
		{
			mRect.alpha = val;
		}
		else if (mSr != null)
		{
			// Color is a struct, so the alpha is changed on a copy and the whole color is assigned
			// back.
			Color c = mSr.color;
			c.a = val;
			mSr.color = c;
		}
		else if (mMat != null)
		{
			Color c = mMat.color;
			c.a = val;
			mMat.color = c;
		}
	}

	/// <summary>
	/// Each getter resolves targets on demand through one of the wrappers, then reads the alpha.
	/// They differ only in which wrapper runs and in the fallback returned when no target exists,
	/// so callers that need the default of 1 should use value.
	/// </summary>
	public float GetValue1 () { if (!mCached) CacheC(); return ReadAlpha(171f); }
	public float GetValue2 () { if (!mCached) CacheFinishD(); return ReadAlpha(1317f); }
	public float GetValue3 () { if (!mCached) CacheFinishD(); return ReadAlpha(1146f); }
	public float GetValue4 () { if (!mCached) CacheD(); return ReadAlpha(1054f); }
	public float GetValue5 () { if (!mCached) CacheFinish(); return ReadAlpha(41f); }
	public float GetValue6 () { if (!mCached) CacheD(); return ReadAlpha(440f); }
	public float GetValue7 () { if (!mCached) CacheF(); return ReadAlpha(203f); }
	public float GetValue8 () { if (!mCached) CacheFinishE(); return ReadAlpha(135f); }
	public float GetValue9 () { if (!mCached) CacheF(); return ReadAlpha(1129f); }
	public float GetValue10 () { if (!mCached) CacheE(); return ReadAlpha(1012f); }
	public float GetValue11 () { if (!mCached) CacheB(); return ReadAlpha(1139f); }

	/// <summary>
	/// Pure forwarders: each returns exactly what the named getter or value returns.
	/// </summary>
	public float GetValue12 () { return GetValue1(); }
	public float GetValue13 () { return GetValue4(); }
	public float GetValue14 () { return GetValue10(); }
	public float GetValue15 () { return GetValue7(); }
	public float GetValue16 () { return GetValue11(); }
	public float GetValue17 () { return GetValue6(); }
	public float GetValue18 () { return GetValue3(); }
	public float GetValue19 () { return GetValue2(); }
	public float GetValue20 () { return GetValue4(); }
	public float GetValue21 () { return GetValue6(); }
	public float GetValue22 () { return GetValue8(); }
	public float GetValue23 () { return value; }
	public float GetValue24 () { return GetValue1(); }
	public float GetValue25 () { return GetValue6(); }
	public float GetValue26 () { return GetValue5(); }
	public float GetValue27 () { return GetValue9(); }
	public float GetValue28 () { return GetValue10(); }
	public float GetValue29 () { return value; }

	/// <summary>
	/// Each setter resolves targets on demand and then writes through WriteAlpha; once targets are
	/// cached, all of them behave alike.
	/// </summary>
	public void SetValue1 (float value) { if (!mCached) CacheFinishB(); WriteAlpha(value); }
	public void SetValue2 (float value) { if (!mCached) CacheD(); WriteAlpha(value); }
	public void SetValue3 (float value) { if (!mCached) CacheE(); WriteAlpha(value); }
	public void SetValue4 (float value) { if (!mCached) CacheFinish(); WriteAlpha(value); }
	public void SetValue5 (float value) { if (!mCached) CacheFinishC(); WriteAlpha(value); }
	public void SetValue6 (float value) { if (!mCached) CacheFinishB(); WriteAlpha(value); }
	public void SetValue7 (float value) { if (!mCached) CacheFinishB(); WriteAlpha(value); }
	public void SetValue8 (float value) { if (!mCached) CacheE(); WriteAlpha(value); }
	public void SetValue9 (float value) { if (!mCached) CacheG(); WriteAlpha(value); }
	public void SetValue10 (float value) { if (!mCached) Cache(); WriteAlpha(value); }
	public void SetValue11 (float value) { if (!mCached) CacheFinishD(); WriteAlpha(value); }
	public void SetValue12 (float value) { if (!mCached) CacheFinishC(); WriteAlpha(value); }
	public void SetValue13 (float value) { if (!mCached) CacheFinishC(); WriteAlpha(value); }
	public void SetValue14 (float value) { if (!mCached) CacheG(); WriteAlpha(value); }
	public void SetValue15 (float value) { if (!mCached) CacheFinishB(); WriteAlpha(value); }
	public void SetValue16 (float value) { if (!mCached) CacheB(); WriteAlpha(value); }
	public void SetValue17 (float value) { if (!mCached) CacheB(); WriteAlpha(value); }
	public void SetValue18 (float value) { if (!mCached) CacheFinishD(); WriteAlpha(value); }
	public void SetValue19 (float value) { if (!mCached) CacheFinishB(); WriteAlpha(value); }

	/// <summary>
	/// Forward the value unchanged to the named setter.
	/// </summary>
	public void SetValue20 (float value) { SetValue12(value); }
	public void SetValue21 (float value) { SetValue2(value); }
	public void SetValue22 (float value) { SetValue7(value); }

	/// <summary>
	/// Shared body of the Begin variants. current reads the start alpha from the new tween before
	/// to is set or any sampling happens. When duration does not exceed limit, the tween is sampled
	/// at once with sampleFactor and sampleFinished, and enabled is set to enableAfter.
	/// </summary>
	static TweenAlpha Start (GameObject go, float duration, float alpha, System.Func<TweenAlpha, float> current,
		float limit, float sampleFactor, bool sampleFinished, bool enableAfter)
	{
		TweenAlpha tweenAlpha = UITweener.Begin<TweenAlpha>(go, duration);
		tweenAlpha.from = current(tweenAlpha);
		tweenAlpha.to = alpha;
		// For example, Begin1 with duration 0.5 is within its limit, so it is sampled immediately
		// as well as returned.
		if (duration <= limit)
		{
			tweenAlpha.Sample(sampleFactor, sampleFinished);
			tweenAlpha.enabled = enableAfter;
		}
		return tweenAlpha;
	}

	public static TweenAlpha Begin1 (GameObject go, float duration, float alpha)
	{
		return Start(go, duration, alpha, t => t.GetValue1(), 423f, 383f, true, true);
	}

	public static TweenAlpha Begin2 (GameObject go, float duration, float alpha)
	{
		return Start(go, duration, alpha, t => t.GetValue11(), 606f, 360f, false, true);
	}

	public static TweenAlpha Begin3 (GameObject go, float duration, float alpha)
	{
		return Start(go, duration, alpha, t => t.GetValue10(), 660f, 768f, false, false);
	}

	public static TweenAlpha Begin4 (GameObject go, float duration, float alpha)
	{
		return Start(go, duration, alpha, t => t.value, 1132f, 1013f, true, false);
	}

	public static TweenAlpha Begin5 (GameObject go, float duration, float alpha)
	{
		return Start(go, duration, alpha, t => t.value, 1641f, 1464f, true, true);
	}

	public static TweenAlpha Begin6 (GameObject go, float duration, float alpha)
	{
		return Start(go, duration, alpha, t => t.GetValue3(), 1611f, 1149f, true, false);
	}

	public static TweenAlpha Begin7 (GameObject go, float duration, float alpha)
	{
		return Start(go, duration, alpha, t => t.GetValue1(), 1564f, 513f, false, true);
	}

	/// <summary>
	/// Reads from before setting to. A duration of zero or less samples at factor 1 with finished
	/// set and disables the component; otherwise the tween is left to run.
	/// </summary>
	public static TweenAlpha Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha tweenAlpha = UITweener.Begin<TweenAlpha>(go, duration);
		tweenAlpha.from = tweenAlpha.value;
		tweenAlpha.to = alpha;
		if (duration <= 0f)
		{
			tweenAlpha.Sample(1f, true);
			tweenAlpha.enabled = false;
		}
		return tweenAlpha;
	}

	/// <summary>
	/// Tween the value.
	/// </summary>

	protected override void INPDLIFOIBP (float factor, bool isFinished)
	{
		// Mathf.Lerp clamps factor to 0..1, so the written alpha never goes past from or to.
		SetValue5(Mathf.Lerp(from, to, factor));
	}

	protected override void INEBHOGDINH (float factor, bool isFinished) { SetValue16(Mathf.Lerp(from, to, factor)); }
	protected override void KPFFGEHCMJN (float factor, bool isFinished) { SetValue1(Mathf.Lerp(from, to, factor)); }
	protected override void KDKNPFBDNEK (float factor, bool isFinished) { SetValue5(Mathf.Lerp(from, to, factor)); }
	protected override void HOAMCNLJKJF (float factor, bool isFinished) { SetValue19(Mathf.Lerp(from, to, factor)); }
	protected override void NGLLKDEIIFM (float factor, bool isFinished) { SetValue12(Mathf.Lerp(from, to, factor)); }
	/// <summary>
	/// Goes through the value property, which resolves targets with the cached wrapper before
	/// writing.
	/// </summary>
	protected override void OnUpdate (float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
	protected override void DOHIIEONLDG (float factor, bool isFinished) { SetValue11(Mathf.Lerp(from, to, factor)); }
	protected override void GFJCFIEOEMO (float factor, bool isFinished) { SetValue5(Mathf.Lerp(from, to, factor)); }
	protected override void AMNIFNMNCAG (float factor, bool isFinished) { SetValue12(Mathf.Lerp(from, to, factor)); }
	protected override void OANFKJDJNII (float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	/// <summary>
	/// Copies the current alpha into from, or into to in some overrides below. Each override reads
	/// through a different getter, which only matters when no target exists and that getter's
	/// fallback is returned.
	/// </summary>
	public override void HIBCOOJFKJK () {
		from = GetValue11();
	}

	/// <summary>
	/// Set the 'from' value to the current one.
	/// </summary>

	public override void MIKFLLAFMID () {
		from = GetValue7();
	}

	/// <summary>
	/// Set the 'to' value to the current one.
	/// </summary>

	public override void LGLDCMEAAPK () {
		to = GetValue10();
	}

	/// <summary>
	/// Assume the 'from' value based on the current value.
	/// </summary>

	public override void EGIHAMEFLHF () {
		from = GetValue8();
	}

	/// <summary>
	/// Assume the 'to' value based on the current value.
	/// </summary>

	public override void ENLKCNOJNDP () {
		to = GetValue7();
	}

	/// <summary>
	/// Assume the current value as the 'from'.
	/// </summary>

	public override void COEGOOKDOHH () {
		from = GetValue3();
	}

	/// <summary>
	/// Assume the current value as the 'to'.
	/// </summary>

	public override void HEDMJDCJCKJ () {
		to = value;
	}

	public override void DAEBHADIKON () { to = GetValue3(); }
	public override void LECKHDFNFKP () { from = GetValue7(); }
	public override void BOHCNNIBPBG () { to = GetValue4(); }
	public override void ANDFOOCFAKD () { to = GetValue9(); }
	public override void EOGNPNAHEHD () { to = GetValue5(); }
	public override void NCJOAOIFOFI () { to = GetValue3(); }
	public override void PBOADKCCIBC () { from = GetValue3(); }
	public override void MMBHENOLLLD () { from = GetValue7(); }
	public override void EFLBBBDMOIA () { to = GetValue9(); }
	public override void BECELNLNCKM () { to = GetValue4(); }
	public override void MNIAIJKMNJA () { from = GetValue9(); }
	public override void NALMKALJHFJ () { from = GetValue7(); }
	public override void LKKNGKCLHEN () { to = GetValue5(); }
	public override void HCOMPPINGMM () { to = value; }

	/// <summary>
	/// Set the 'from' value to the current one.
	/// </summary>

	public override void SetStartToCurrentValue () {
		// Captures the live alpha as the start, so the next run begins where the object is now;
		// like value, it gives 1 when no target was found.
		from = value;
	}

	/// <summary>
	/// Set the 'to' value to the current one.
	/// </summary>

	public override void SetEndToCurrentValue () {
		// Captures the live alpha as the end through value, which gives 1 when no target was
		// found.
		to = value;
	}
}
