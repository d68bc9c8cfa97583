/*
 * Lays out a list of item objects in a horizontal row and lets the player drag the row's scroll
 * strip left and right with the mouse or touch. ArrangeObject places the items and resets the
 * strip; Start, OnEnable and UpdateScrollContents all call it. Each frame, Update raycasts a press
 * against the strip and stores the pointer-to-strip offset. While the press is held, the strip
 * follows the pointer and its speed is measured. After release, the strip eases back inside its
 * bounds or coasts with decaying speed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MPLobbyRoomScrollHolder : MonoBehaviour
{

	public Camera UICam;

	public float leftsideAdj;
	public float rightSideAdj;

    public float SpacingBTIcon = 100f; //Custom Spacing value

	public Transform defaultAnchorTan;
	public List<GameObject> ScrollHolderContainer;
	public int widthIcon;
	public float smoothnessOfScroll = 0.95f;

	public LayerMask uiLayer;
	public GameObject scroll;

	private Vector3 lastScrollPos;

	public bool nowTouchBegain;
	public bool needOfScroll;

	public float lenghtOfBar;
	public float nGuiScreenWidth;

	public float SpeedMultiplyer = 1.0f;

	private int totalElement;
	public float lastElementPos;

	private float lastFrameScrollPosX;

	public float speedOfBar;

	private float deltaValue;

	private Touch lastTouch;

	private int currentMode;
	private float smoothingSpeed;
	private float interpolationSpeed;
	int nMax;
	int NMin;

	void Start()
	{
		needOfScroll = false;
		nowTouchBegain = false;
		ArrangeObject();
	}

	void OnEnable()
	{
		needOfScroll = false;
		nowTouchBegain = false;
		ArrangeObject();
	}

	public void ArrangeObject(bool checkMethod = false)
	{
		// Needs the strip to be the first child of this object's first child, or GetChild throws.
		scroll = transform.GetChild(0).GetChild(0).gameObject;
		// Example: an anchor at x = -400 gives 800 * 1.025 = 820.
		nGuiScreenWidth = ((2.0f * Mathf.Abs(defaultAnchorTan.localPosition.x))) * 1.025f;
		totalElement = ScrollHolderContainer.Count;
		nMax = 2;
		NMin = 1;
		if (totalElement > 0)
		{
			// Example: 3 items, widthIcon 100, spacing 100 and rightSideAdj 50 give 650. An empty
			// list leaves the previous length and needOfScroll unchanged.
			lenghtOfBar = (totalElement * (widthIcon + SpacingBTIcon)) + rightSideAdj;
			needOfScroll = true;

			for (int i = 0; i < totalElement; i++)
			{
				// Items start one slot right of the left screen edge. With width 100, spacing 100
				// and screen width 1000, item 0 sits at -300 and item 1 at -100.
				float posX = ((i+1) * (widthIcon + SpacingBTIcon)) - (nGuiScreenWidth * 0.50f);
				ScrollHolderContainer[i].transform.localPosition = new Vector3(posX, 0, 0);
			}

			lastElementPos = ScrollHolderContainer[totalElement - 1].transform.localPosition.x;
			lastFrameScrollPosX = scroll.transform.localPosition.x;
			deltaValue = Time.deltaTime;
		}

		// Runs even for an empty list, so the strip always restarts at the left bound.
		scroll.transform.localPosition = new Vector3(leftsideAdj, 0, 0);

	}
	public void UpdateScrollContents (List<GameObject> scrollItms)
	{
		ScrollHolderContainer = scrollItms;
		ArrangeObject();
	}
	void Update()
	{
		if ((Application.platform == RuntimePlatform.WindowsPlayer) || (Application.platform == RuntimePlatform.WindowsEditor) || (Application.platform == RuntimePlatform.OSXEditor))
		{
			if (needOfScroll)
			{
				if (Input.GetMouseButtonDown(0))
				{
					nowTouchBegain = false;
					RaycastHit hit;
					if (Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit, 100, uiLayer.value))
					{
						if (hit.collider.gameObject == scroll)
						{
							// Keeps the grab offset so the strip does not jump to the pointer.
							lastScrollPos = Input.mousePosition - scroll.transform.localPosition;
							nowTouchBegain = true;
						}
					}
				}
				if(Input.GetMouseButtonUp(0))
				{
					nowTouchBegain = false;
				}

				if (nowTouchBegain)
				{
					scroll.transform.localPosition = new Vector3(Input.mousePosition.x - lastScrollPos.x, 0, 0);

					// Speed in units per second. Moving 10 units in 0.02 s gives 500, times
					// SpeedMultiplyer. It seeds the coasting after release.
					speedOfBar = ((scroll.transform.localPosition.x - lastFrameScrollPosX) / Time.deltaTime) * SpeedMultiplyer;
					lastFrameScrollPosX = scroll.transform.localPosition.x;	
				}
				else
				{
					// Valid positions run from leftsideAdj down to -lenghtOfBar. Out of range,
					// each frame closes 10% of the gap instead of coasting.
					if (scroll.transform.localPosition.x > leftsideAdj)
					{
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(leftsideAdj, 0, 0), 0.1f);
					}
					else if (scroll.transform.localPosition.x < -lenghtOfBar)
					{
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(-lenghtOfBar, 0, 0), 0.1f);
					}
					else
					{
						scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime,0, 0);

						// Speed decays per frame, not per second. At 0.95, 500 becomes 475 on the
						// next frame.
						speedOfBar *= smoothnessOfScroll;
					}
				}
			}
			else
			{
				// With nothing to scroll, the strip eases toward local zero at 10% of the gap per
				// frame.
				scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, Vector3.zero, 0.1f);
			}
		}

		if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
		{
			if (needOfScroll)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					if (Input.GetTouch(i).phase == TouchPhase.Began)
					{
						nowTouchBegain = false;
						RaycastHit hit;
						if (Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit, 100, uiLayer.value))
						{
							if (hit.collider.gameObject == scroll)
							{
								// Uses the touch position for the offset, so dragging tracks the
								// finger that started the grab.
								lastScrollPos = new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 0) - scroll.transform.localPosition;
								nowTouchBegain = true;
								lastTouch = Input.GetTouch(i);
							}
						}
					}
					// Only the touch whose fingerId matches the stored grab touch can end or move
					// the drag.
					if (lastTouch.fingerId == Input.GetTouch(i).fingerId)
					{
						if (Input.GetTouch(i).phase == TouchPhase.Ended)
						{
							nowTouchBegain = false;
						}

						if (nowTouchBegain)
						{
							scroll.transform.localPosition = new Vector3(Input.GetTouch(i).position.x - lastScrollPos.x,0, 0);
							speedOfBar = ((scroll.transform.localPosition.x - lastFrameScrollPosX) / Time.deltaTime) * SpeedMultiplyer;
							lastFrameScrollPosX = scroll.transform.localPosition.x;
						}
					}
				}

				// Runs once per frame after all touches are read, so release behaviour matches the
				// desktop branch.
				if (!nowTouchBegain)
				{
					if (scroll.transform.localPosition.x > leftsideAdj)
					{
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(leftsideAdj, 0, 0), 0.1f);
                    }
					else if (scroll.transform.localPosition.x < -lenghtOfBar)
					{
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(-lenghtOfBar, 0, 0), 0.1f);
                    }
					else
					{
						scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 0, 0);
						speedOfBar *= smoothnessOfScroll;
					}
				}
			}
			else
			{
				scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, Vector3.zero, 0.1f);
			}
		}
	}
}
