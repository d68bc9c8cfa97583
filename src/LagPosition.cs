using UnityEngine;

/// <summary>
/// Makes a game object lag behind the target.
/// Lagging the position is much more important than lagging the rotation, as it helps sell the effect.
/// Ideally you should only lag the position, and not the rotation.
/// </summary>

public class LagPosition : MonoBehaviour
{
	public Vector3 speed = new Vector3(10f, 10f, 10f);
	public bool ignoreTimeScale = false;

	Transform mTrans;
	Vector3 mRelative;
	Vector3 mAbsolute;
	bool mStarted = false;

	/// <summary>
	/// Reset the position immediately.
	/// </summary>

	public void ResetPosition ()
	{
		mAbsolute = mTrans.position;
		mRelative = mTrans.localPosition;
	}

	/// <summary>
	/// Remember the current absolute and relative position.
	/// </summary>

	public void StorePosition ()
	{
		mAbsolute = mTrans.position;
		mRelative = mTrans.localPosition;
	}

	void Awake () { mTrans = transform; }
	/// <summary>
	/// Re-enabling drops the stale stored position rather than sliding from it; Start does the
	/// first reset.
	/// </summary>
	void OnEnable () { if (mStarted) ResetPosition(); }
	/// <summary>
	/// Delta 1000 clamps each factor to 1 for any speed from 0.001, so the object jumps to its
	/// goal.
	/// </summary>
	public void OnRepositionEnd () { Update(1000f); }
	void Start () { mStarted = true; ResetPosition(); }
	public void UpdateImmediately () { UpdateTheSame(897f); }

	void Update () { Update(ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime); }

	void Update (float delta)
	{
		Transform parent = mTrans.parent;

		if (parent != null)
		{
			Vector3 pos = parent.position + parent.rotation * mRelative;

			// Per axis, moves delta*speed of the remaining gap, clamped to 0..1: speed 10 with
			// delta 0.05 halves the gap, and delta 0.1 or more snaps.
			mAbsolute.x = Mathf.Lerp(mAbsolute.x, pos.x, Mathf.Clamp01(delta * speed.x));
			mAbsolute.y = Mathf.Lerp(mAbsolute.y, pos.y, Mathf.Clamp01(delta * speed.y));
			mAbsolute.z = Mathf.Lerp(mAbsolute.z, pos.z, Mathf.Clamp01(delta * speed.z));

			mTrans.position = mAbsolute;
		}
	}

	void UpdateTheSame (float delta)
	{
		Transform target = mTrans.parent;
		if (target == null) return;

		Vector3 goal = target.position + target.rotation * mRelative;

		mAbsolute.x = Mathf.Lerp(mAbsolute.x, goal.x, Mathf.Clamp01(delta * speed.x));
		mAbsolute.y = Mathf.Lerp(mAbsolute.y, goal.y, Mathf.Clamp01(delta * speed.y));
		mAbsolute.z = Mathf.Lerp(mAbsolute.z, goal.z, Mathf.Clamp01(delta * speed.z));

		mTrans.position = mAbsolute;
	}
}
