/*
 * Turns touches on an on-screen joystick into a knob position and two control values. On each
 * Update, while the parent panel's currXPos is above 0.95, it raycasts every touch against the UI
 * layer. From those hits it picks a target local position for sliderHolder, clamped to the swing
 * box and to a circle of radius swingX, and moves the knob toward it. The knob's position is then
 * stretched from the circle onto a square and divided by the swing values, giving the numbers that
 * GetValueXY hands out.
 */
using UnityEngine;


public class InputJoystick : MonoBehaviour
{


	public Camera uiCamera;                 
	public Transform sliderHolder;
	public Transform sliderParent;          
	public Collider foreGroundCollider;     
	public Collider backGroundCollider;     
	public Collider[] disableColliders;
	public LayerMask uiLayer;               
	public float movementSpeed;             
	public float swingX;                    
	public float swingY;                    
	public SliderType sliderType;

	
	public UIPanel parentPanel;             


    public static Vector3[] touchPoints;              
    public static Collider[] touchColliders;         
    public static Vector3[] touchPositions;           
    public static int[] touchIds;                         
    public static TouchPhase[] touchPhases;        



	private Vector3 desiredPos;


	/// <summary>
	/// Holds the fingerId of the touch that grabbed the knob; -100 means no touch owns the drag.
	/// </summary>
	int idDrag = -100;

	int i;
	float x;
	float y;
	bool zMark;


	/// <summary>
	/// Last computed control values; they keep their old value while the panel check fails.
	/// </summary>
	float valXToControl;
	float valYToControl;


	void Awake()
	{
		desiredPos = Vector3.zero;
	}


	void Start()
	{
		// Starting from the knob's current local position means it stays put until a touch or a
		// Bouncing release sets a new target.
		desiredPos = sliderHolder.localPosition;
	}


	void Update()
	{


		// Input is handled only while the panel is almost fully in place; otherwise the knob and
		// values are frozen.
		if(parentPanel.currXPos > .95f)
		{
			RaycastHit hit;

			bool stateMark = false;

			// The background collider is enabled only for this loop so the raycasts can hit it,
			// then disabled again.
			backGroundCollider.enabled = true;

			for(i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				TouchPhase myPhase = touch.phase;


                if(Physics.Raycast(uiCamera.ScreenPointToRay(new Vector3(touch.position.x, touch.position.y, 0)), out hit, Mathf.Infinity, uiLayer.value))
				{


					if(hit.collider == backGroundCollider || hit.collider == foreGroundCollider)
					{

						// A touch that begins on the knob claims the drag, and break skips the
						// remaining touches this frame.
						if(hit.collider == foreGroundCollider && myPhase == TouchPhase.Began)
						{
							idDrag = touch.fingerId;
							stateMark = true;

							desiredPos = sliderParent.InverseTransformPoint(hit.point);

							desiredPos = new Vector3(Mathf.Clamp(desiredPos.x, -swingX, swingX), Mathf.Clamp(desiredPos.y, -swingY, swingY), sliderHolder.localPosition.z);

							ControlMeSelfX();
							break;
						}


						// Any stationary or moving touch over either collider sets the target,
						// even one that does not own the drag.
						if(myPhase == TouchPhase.Stationary || myPhase == TouchPhase.Moved)
						{
							stateMark = true;
							desiredPos = sliderParent.InverseTransformPoint(hit.point);
							desiredPos = new Vector3(Mathf.Clamp(desiredPos.x, -swingX, swingX), Mathf.Clamp(desiredPos.y, -swingY, swingY), sliderHolder.localPosition.z);
							ControlMeSelfX();
							break;
						}

						if((myPhase == TouchPhase.Ended || myPhase == TouchPhase.Canceled) && touch.fingerId == idDrag)
						{
							stateMark = false;
							idDrag = -100;
						}
					}
				}

                if (touch.fingerId == idDrag && myPhase != TouchPhase.Canceled && myPhase != TouchPhase.Ended)
				{
					stateMark = true;

					// For the owning touch, hit or not, the target is its screen offset from the
					// knob, mapped onto sliderParent's axes by direction only.
					Vector3 posIDown = new Vector3(touch.position.x, touch.position.y, 0) - uiCamera.WorldToScreenPoint(sliderHolder.position);

					if (posIDown != Vector3.zero)
                    {
                        desiredPos = sliderParent.InverseTransformDirection(posIDown);
						desiredPos = new Vector3(Mathf.Clamp(desiredPos.x, -swingX, swingX), Mathf.Clamp(desiredPos.y, -swingY, swingY), sliderHolder.localPosition.z);
						ControlMeSelfX();
					}
				}
				else if (touch.fingerId == idDrag)
				{
					idDrag = -100;
				}
			}

			backGroundCollider.enabled = false;

			// If no touch held the knob this frame, a Bouncing slider heads back to centre; other
			// types stay where they were left.
			if(!stateMark)
			{
				if(sliderType == SliderType.Bouncing)
				{
					desiredPos = Vector3.zero;
				}
			}

			// Uses unscaled time, so the glide speed ignores Time.timeScale.
			sliderHolder.localPosition = Vector3.MoveTowards(sliderHolder.localPosition, desiredPos, Time.unscaledDeltaTime * movementSpeed);

			Vector3 posX = new Vector3(sliderHolder.localPosition.x, sliderHolder.localPosition.y, 0);

			// On an axis the values are plain ratios; for example x = swingX, y = 0 gives (1, 0).
			if(posX.x == 0 || posX.y == 0)
			{
				valXToControl = sliderHolder.localPosition.x / swingX;
				valYToControl = sliderHolder.localPosition.y / swingY;
			}
			else
			{

				Vector3 realX = Vector3.zero;

				float angleX = 0;
				float angleDifferent = Mathf.Atan(Mathf.Abs(posX.y / posX.x));



				if(posX.x > 0 && posX.y > 0)
				{
					angleX = angleDifferent;
				}

				else if(posX.x < 0 && posX.y > 0)
				{
					angleX = Mathf.PI - angleDifferent;
				}

				else if(posX.x < 0 && posX.y < 0)
				{
					angleX = Mathf.PI + angleDifferent;
				}

				else if(posX.x > 0 && posX.y < 0)
				{
					angleX = (2 * Mathf.PI) - angleDifferent;
				}



				angleX = ClampAngle(angleX);

				// r stretches the circle onto a square, using 1/|cos| in the left and right
				// sectors and 1/|sin| in the top and bottom ones; with equal swings, a knob at 45°
				// on the rim (0.707s, 0.707s) times 1.414 gives values (1, 1).
				float r = 0;

				if ((angleX >= 0 && angleX <= (Mathf.PI / 4)) || (angleX >= (2 * Mathf.PI) - Mathf.PI / 4 && angleX <= (2 * Mathf.PI)))
				{
					r = 1 / Mathf.Cos(angleX);
				}
				else if ((angleX > Mathf.PI / 4 && angleX < Mathf.PI / 2) || (angleX > Mathf.PI / 2 && angleX < (Mathf.PI * 3 / 4)))
				{
					r = 1 / Mathf.Sin(angleX);
				}

				else if (angleX >= (Mathf.PI * 3 / 4) && angleX <= Mathf.PI + Mathf.PI / 4)
				{
					r = -1 / Mathf.Cos(angleX);
				}

				else if ((angleX > Mathf.PI + Mathf.PI / 4 && angleX < Mathf.PI + Mathf.PI / 2) || (angleX > Mathf.PI + Mathf.PI / 2 && angleX < (2 * Mathf.PI) - Mathf.PI / 4))
				{
					r = -1 / Mathf.Sin(angleX);
				}



				realX = posX * r;

				valXToControl = realX.x / swingX;
				valYToControl = realX.y / swingY;
			}
		}
	}

	/// <summary>
	/// Wraps a radian angle into 0..2π by way of degrees; for example -π/2 becomes -90°, then 270°.
	/// </summary>
	float ClampAngle(float angle)
	{
		float angleInDegrees = angle * Mathf.Rad2Deg;
		if (Mathf.Abs(angleInDegrees) > 360)
			angleInDegrees = Mathf.Sign(angleInDegrees) * (Mathf.Abs(angleInDegrees) % 360);
		if (angleInDegrees > 360)
		{
			angleInDegrees = angleInDegrees - 360;
			return ClampAngle(angleInDegrees * Mathf.Deg2Rad);
		}
		else if (angleInDegrees < 0)
		{
			angleInDegrees = angleInDegrees + 360;
			return ClampAngle(angleInDegrees * Mathf.Deg2Rad);
		}
		return angleInDegrees * Mathf.Deg2Rad;
	}


	/// <summary>
	/// Limits the target's x and y to a circle of radius swingX while keeping its z.
	/// </summary>
	private void ControlMeSelfX()
	{
		Vector3 cp = new Vector3(desiredPos.x, desiredPos.y, 0);
		cp = Vector3.ClampMagnitude(cp, swingX);
		desiredPos = new Vector3(cp.x, cp.y, desiredPos.z);
	}

    #region methods

    /// <summary>
    /// Returns the values from the last Update that passed the panel check.
    /// </summary>
    public void GetValueXY(out float x, out float y)
    {
		x = valXToControl;
		y = valYToControl;
	}

    #endregion
}
