/*
 * Drives a slider knob from touch input. Each frame, Update raycasts every touch against the UI
 * layer. A finger that began on the foreground collider can then drag the knob while it stays over
 * either collider, and its hit point becomes a target clamped to -swing..swing on one local axis.
 * The target is snapped to the nearest segment when the slider is segmented, and the knob moves
 * toward it. SetValue and its variants write that target from a 0..1 value, and GetValue and
 * GetValueInstant read the knob or the target back as 0..1.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputSlider : MonoBehaviour {
	public Camera uiCamera;

	public Transform sliderHolder;
	public Transform sliderParent;

	public Collider foreGroundCollider;
	public Collider backGroundCollider;

	public LayerMask uiLayer;

	public float movementSpeed;
	public float swing;

	public SliderDirection sliderDirection;
	public SliderType sliderType;

	public SegmentType segmentType;
	public float[] segments;

	public UIPanel parentPanel;

	[HideInInspector]
	public bool isBeingTouched = false;

	private Vector3 touchPosition;
	/// <summary>
	/// Loop counter shared by Update, SnapToSegmentVertically and GetValue; Update calls
	/// SnapToSegmentVertically only after its touch loop ends, so the reuse does not disturb that
	/// loop.
	/// </summary>
	private int i;

	/// <summary>
	/// Finger ids of touches that began on the foreground collider; only these fingers may drag the
	/// knob.
	/// </summary>
	private List<int> activeInstances;


	#region Static Variables

	public static Vector3[] touchPoints;
	public static Collider[] touchColliders;

	public static Vector3[] touchPositions;
	public static int[] touchIds;

	public static TouchPhase[] touchPhases;

	#endregion


	#region Private Methods

	private void Awake() {
		touchPosition = Vector3.zero;
		activeInstances = new List<int>();
	}

	private void Start() {
		touchPosition = sliderHolder.localPosition;
	}

	private void Update() {
		RaycastHit hit;

		bool wasTouched = false;
		isBeingTouched = false;

		for (i = 0; i < Input.touchCount; i ++) {

			Touch touch = Input.GetTouch(i);

			// The id is removed before the raycast, so an ending touch cannot drive the knob in
			// the same frame.
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				activeInstances.Remove(touch.fingerId);
			}

			if (Physics.Raycast(uiCamera.ScreenPointToRay(touch.position), out hit, Mathf.Infinity, uiLayer.value)) {
				if (hit.collider == foreGroundCollider && touch.phase == TouchPhase.Began) {
					activeInstances.Add(touch.fingerId);
					wasTouched = true;
					isBeingTouched = true;

					touchPosition = sliderParent.InverseTransformPoint(hit.point);

					if (sliderDirection == SliderDirection.Vertical) {
						touchPosition = new Vector3(sliderHolder.localPosition.x, Mathf.Clamp(touchPosition.y, -swing, swing), sliderHolder.localPosition.z);
					} else if (sliderDirection == SliderDirection.Horizontal) {
						touchPosition = new Vector3(Mathf.Clamp(touchPosition.x, -swing, swing), sliderHolder.localPosition.y, sliderHolder.localPosition.z);
					}

					// Only the first touch that grabs or drags the knob is used each frame.
					break;
				
				} else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) {
					// Dragging over the background collider also counts, so a finger can slide off
					// the knob along the track.
					if (hit.collider == backGroundCollider || hit.collider == foreGroundCollider) {
						if (activeInstances.Contains(touch.fingerId)) {

							wasTouched = true;
							isBeingTouched = true;

							touchPosition = sliderParent.InverseTransformPoint(hit.point);

							if (sliderDirection == SliderDirection.Vertical) {
								touchPosition = new Vector3(sliderHolder.localPosition.x, Mathf.Clamp(touchPosition.y, -swing, swing), sliderHolder.localPosition.z);
							} else if (sliderDirection == SliderDirection.Horizontal) {
								touchPosition = new Vector3(Mathf.Clamp(touchPosition.x, -swing, swing), sliderHolder.localPosition.y, sliderHolder.localPosition.z);
							}

							break;
						}
					}
				}
			}
		}

		// Bouncing sliders return to the local origin whenever no registered finger holds them;
		// other types keep their last target.
		if (!wasTouched && sliderType == SliderType.Bouncing) {
			touchPosition = Vector3.zero;
		}

		SnapToSegmentVertically();

		// Unscaled time keeps the knob moving even when the time scale is zero.
		sliderHolder.localPosition = Vector3.MoveTowards(sliderHolder.localPosition, touchPosition, Time.unscaledDeltaTime * movementSpeed);
	}

	/// <summary>
	/// Replaces the target's y with the nearest value in segments; a tie keeps the earlier entry,
	/// and an empty array leaves the target unchanged.
	/// </summary>
	private void SnapToSegmentVertically() {
		if (segmentType == SegmentType.Segmented) {

			int closestIndex = -1;
			float smallestDifference = Mathf.Infinity;

			for (i = 0; i < segments.Length; i ++) {
				float difference = Mathf.Abs(segments[i] - touchPosition.y);
				if (difference < smallestDifference) {
					smallestDifference = difference;
					closestIndex = i;
				}
			}

			if (closestIndex != -1) {
				touchPosition = new Vector3(touchPosition.x, segments[closestIndex], touchPosition.z);
			}
		}
	}

	#endregion


	#region Public Methods

	/// <summary>
	/// Maps 0..1 onto -swing..swing; for example, swing 2 and value 0.75 give 2*2*0.75-2 = 1, and
	/// the other axes are set to zero.
	/// </summary>
	public void SetValue(float value) {
		if (sliderDirection == SliderDirection.Vertical) {
			touchPosition = new Vector3(0f, (swing * 2f * value) - swing, 0f);
		} else if (sliderDirection == SliderDirection.Horizontal) {
			touchPosition = new Vector3((swing * 2f * value) - swing, 0f, 0f);
		}

		SnapToSegmentVertically();
	}

	public void SetValueInstant(float value) {
		SetValue(value);
		sliderHolder.localPosition = touchPosition;
	}

	public void SetValueInstant2(float value) {
		if (sliderDirection == SliderDirection.Vertical) {
			touchPosition = new Vector3(0f, (swing * 2f * value) - swing, 0f);
		} else if (sliderDirection == SliderDirection.Horizontal) {
			touchPosition = new Vector3((swing * 2f * value) - swing, 0f, 0f);
		}

		sliderHolder.localPosition = touchPosition;
		SnapToSegmentVertically();
		sliderHolder.localPosition = touchPosition;
	}

	/// <summary>
	/// Segmented: the nearest segment's index divided by the last index, so index 2 of 5 segments
	/// gives 0.5, and an empty array gives 0. Otherwise the knob position is mapped back from
	/// -swing..swing, so y 1 with swing 2 gives 0.75.
	/// </summary>
	public float GetValue() {
		if (segmentType == SegmentType.Segmented) {

			int closestIndex = -1;
			float smallestDifference = Mathf.Infinity;

			for (i = 0; i < segments.Length; i ++) {
				float difference = Mathf.Abs(segments[i] - sliderHolder.localPosition.y);
				if (difference < smallestDifference) {
					smallestDifference = difference;
					closestIndex = i;
				}
			}

			if (closestIndex != -1) {
				return closestIndex / (float)(segments.Length - 1);
			}

		} else {
			if (sliderDirection == SliderDirection.Vertical) {
				return (sliderHolder.localPosition.y + swing) / (swing * 2f);
			} else if (sliderDirection == SliderDirection.Horizontal) {
				return (sliderHolder.localPosition.x + swing) / (swing * 2f);
			}
		}

		return 0f;
	}

	/// <summary>
	/// Reads the target rather than the knob, so it reflects a SetValue call before the knob has
	/// finished moving.
	/// </summary>
	public float GetValueInstant() {
		if (sliderDirection == SliderDirection.Vertical) {
			return (touchPosition.y + swing) / (swing * 2f);
		} else if (sliderDirection == SliderDirection.Horizontal) {
			return (touchPosition.x + swing) / (swing * 2f);
		}

		return 0f;
	}

	#endregion
}
