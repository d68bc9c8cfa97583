using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple NGUI event trigger listener. Triggers the animation when the specified event fires.
/// </summary>

[AddComponentMenu(  "NGUI/Interaction/Play Animation")]
[ExecuteInEditMode]
public class UIPlayAnimation : MonoBehaviour
{
	static public UIPlayAnimation current = null;

	/// <summary>
	/// Animation target. If not set, will use animation on the game object itself.
	/// </summary>

	public Animation target;
	public Animator animator;

	/// <summary>
	/// Animation clip name that will be played. If none is specified, the first one is used.
	/// </summary>

	public string clipName;

	/// <summary>
	/// Event that will trigger the animation.
	/// </summary>

	public AnimationOrTween.Trigger trigger = AnimationOrTween.Trigger.OnClick;

	/// <summary>
	/// Direction to play the animation in.
	/// </summary>

	public AnimationOrTween.Direction playDirection = AnimationOrTween.Direction.Forward;

	/// <summary>
	/// Whether the target animation will be reset, then played when an appropriate trigger event gets called.
	/// </summary>

	public bool resetOnPlay = false;

	/// <summary>
	/// Whether the object will be removed from the current selection when the animation is played.
	/// </summary>

	public bool clearSelection = false;

	/// <summary>
	/// What to do if the target is disabled when the animation gets played.
	/// </summary>

	public AnimationOrTween.EnableCondition ifDisabledOnPlay = AnimationOrTween.EnableCondition.DoNothing;

	/// <summary>
	/// What to do with the target when the animation finishes.
	/// </summary>

	public AnimationOrTween.DisableCondition disableWhenFinished = AnimationOrTween.DisableCondition.DoNotDisable;

	/// <summary>
	/// Event listeners to call when the animation has finished playing.
	/// </summary>

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	/// <summary>
	/// Optional event receiver to call when the animation has finished playing.
	/// </summary>

	[HideInInspector]
	[SerializeField] GameObject eventReceiver;

	/// <summary>
	/// Function to call on the event receiver when the animation finishes.
	/// </summary>

	[HideInInspector]
	[SerializeField] string callWhenFinished;

	bool mStarted = false;
	bool mActivated = false;

	bool dragHighlight = false;

	/// <summary>
	/// Press and hover triggers play forward on enter and backward on exit, so they play only when
	/// the state changes.
	/// </summary>
	bool duringHover { get { return trigger == AnimationOrTween.Trigger.OnPress || trigger == AnimationOrTween.Trigger.OnHover; } }

	void Awake ()
	{
		// dragHighlight is read once here; later changes on the button are not picked up.
		UIButton btn = GetComponent<UIButton>();
		if (btn!=null)
			dragHighlight = btn.dragHighlight;

		// Auto-upgrade
		if (eventReceiver != null && EventDelegate.IsValid(onFinished))
		{
			// When onFinished already has valid listeners, the legacy receiver fields are dropped.
			eventReceiver = null;
			callWhenFinished = null;
		}
	}

	/// <summary>
	/// Set the initial state.
	/// </summary>

	void Start ()
	{
		mStarted = true;

		// Auto-find the animator
		if (target == null && animator == null)
			animator = GetComponentInChildren<Animator>();

		// An Animator takes precedence over an Animation; it is disabled so it does not run until
		// Play is called.
		if (animator != null)
		{
			if (animator.enabled) animator.enabled = false;
			return;
		}

		// Auto-find the animation
		if (target == null) target = GetComponentInChildren<Animation>();
		if (target != null && target.enabled) target.enabled = false;
	}

	/// <summary>
	/// Animate the animator or Animation.
	/// </summary>

	public void Play (bool forward, bool onlyIfDifferent)
	{
		// mActivated is only updated on change-only plays, so it records the last direction played
		// that way.
		if ((target || animator) && ( !onlyIfDifferent || mActivated != forward ) )
		{
			if (onlyIfDifferent) mActivated = forward;

			if (clearSelection && UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
			// Reversal relies on opposite directions having negated enum values, so negating
			// playDirection yields the opposite direction.
			int pd = -(int)playDirection;
			AnimationOrTween.Direction dir = forward ? playDirection : (AnimationOrTween.Direction)pd;

			// If both are set, the Animation target is used and the animator is ignored.
			ActiveAnimation anim = target? ActiveAnimation.Play(target, clipName, dir, ifDisabledOnPlay, disableWhenFinished) :
				ActiveAnimation.Play(animator, clipName, dir, ifDisabledOnPlay, disableWhenFinished);

			if (anim != null)
			{
				if (resetOnPlay) anim.Reset();
				// With an empty onFinished list nothing is hooked, so OnFinished is not called for
				// this playback.
				for (int i = 0; i < onFinished.Count; ++i)
					EventDelegate.Add(anim.onFinished, OnFinished, true);
			}
		}
	}

	/// <summary>
	/// Play the animation in the specified direction, but only if it differs from the current state.
	/// </summary>

	public void Play (bool forward) { Play(forward, true); }

	/// <summary>
	/// "Always" and "Unconditionally" are the same method under different names.
	/// </summary>
	public void PlayAlways (bool forward) { Play(forward, false); }
	public void PlayUnconditionally (bool forward) { Play(forward, false); }
	public void PlayIfChanged (bool forward) { Play(forward, true); }
	public void PlayForwardIfChanged () { PlayIfChanged(true); }
	public void PlayForwardAlways () { PlayUnconditionally(true); }
	public void PlayForwardUnconditionally () { PlayUnconditionally(true); }

	void OnHover (bool isOver) { if (enabled) { if (trigger == AnimationOrTween.Trigger.OnHover || ((trigger == AnimationOrTween.Trigger.OnHoverTrue && isOver) || (trigger == AnimationOrTween.Trigger.OnHoverFalse && !isOver))) Play(isOver, duringHover); } }
	void OnPress (bool isPressed) { if (enabled && UICamera.currentTouchID != -2 && UICamera.currentTouchID != -3) { if (trigger == AnimationOrTween.Trigger.OnPress || ((trigger == AnimationOrTween.Trigger.OnPressTrue && isPressed) || (trigger == AnimationOrTween.Trigger.OnPressFalse && !isPressed))) Play(isPressed, duringHover); } }
	void OnSelect (bool isSelected) { if (enabled) { if (trigger == AnimationOrTween.Trigger.OnSelect || ((trigger == AnimationOrTween.Trigger.OnSelectTrue && isSelected) || (trigger == AnimationOrTween.Trigger.OnSelectFalse && !isSelected))) Play(isSelected, duringHover); } }
	void OnClick () { if (UICamera.currentTouchID != -2 && UICamera.currentTouchID != -3 ) { if (enabled && trigger == AnimationOrTween.Trigger.OnClick) Play(true, false); } }
	void OnDoubleClick () { if (UICamera.currentTouchID != -2 && UICamera.currentTouchID != -3 ) { if (enabled && trigger == AnimationOrTween.Trigger.OnDoubleClick) Play(true, false); } }

	void OnDragOver ()
	{
		if (enabled && duringHover)
		{
			// Highlights for this object's own drag, or for any drag when the button enables drag
			// highlighting on a press trigger.
			if (UICamera.currentTouch.dragged == gameObject)
				Play(true, true);
			else if (dragHighlight && trigger == AnimationOrTween.Trigger.OnPress)
				Play(true, true);
		}
	}

	void OnDragOut ()
	{
		// Leaving during a drag does not reverse the animation while this object is still hovered.
		if (enabled && duringHover && UICamera.hoveredObject != gameObject)
			Play(false, true);
	}

	void OnDrop (GameObject go)
	{
		// A drop from another dragged object ends the press animation here.
		if (enabled && trigger == AnimationOrTween.Trigger.OnPress && UICamera.currentTouch.dragged != gameObject)
			Play(false, true);
	}

	/// <summary>
	/// Play the tween forward.
	/// </summary>

	public void PlayForward () { Play(true); }

	/// <summary>
	/// Play the tween in reverse.
	/// </summary>

	public void PlayReverse () { Play(false); }

	void OnEnable ()
	{
		// Before Start the hover state is not resynced; afterwards re-enabling replays to match
		// the current highlight.
		if (mStarted) OnHover(UICamera.IsHighlighted(gameObject));
		if (UICamera.currentTouch != null)
		{
			// Re-seed the stored state from the live touch, so the next change-only play is
			// neither skipped nor repeated.
			if (trigger == AnimationOrTween.Trigger.OnPress || trigger == AnimationOrTween.Trigger.OnPressTrue)
				mActivated = (UICamera.currentTouch.pressed == gameObject);

			if (trigger == AnimationOrTween.Trigger.OnHover || trigger == AnimationOrTween.Trigger.OnHoverTrue)
				mActivated = (UICamera.currentTouch.current == gameObject);
		}

		UIToggle tog = GetComponent<UIToggle>();
		// Subscribed here and removed in OnDisable to keep toggle callbacks paired with the
		// enabled state.
		if (tog != null) EventDelegate.Add(tog.onChange, OnActivate);
	}

	void OnDisable ()
	{
		UIToggle tog = GetComponent<UIToggle>();
		if (tog != null) EventDelegate.Remove(tog.onChange, OnActivate);
	}

	void OnActivate ()
	{
		if (!enabled || UIToggle.current == null) return;
		if (trigger == AnimationOrTween.Trigger.OnActivate || ((trigger == AnimationOrTween.Trigger.OnActivateTrue && UIToggle.current.value) || (trigger == AnimationOrTween.Trigger.OnActivateFalse && !UIToggle.current.value)))
		{
			Play(UIToggle.current.value, duringHover);
		}
	}

	void OnFinished ()
	{
		// current is non-null only while the finish listeners run, so they can read which
		// component fired; a finish arriving during that time is skipped.
		if (current == null)
		{
			current = this;
			EventDelegate.Execute(onFinished);

			// Notify the event listener target
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
			// The legacy receiver is cleared after its first message, so it is notified once at
			// most.
			eventReceiver = null;
			current = null;
		}
	}
}
