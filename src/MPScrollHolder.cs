/*
 * Lays out a row of menu icons inside a horizontal strip and lets the user drag that strip
 * sideways with mouse or touch, with coasting after release and a spring back at either end.
 * UpdateScrollContents hands over the icon objects and calls ArrangeObject, which either centers
 * up to three icons that fit or spaces them evenly along a scrolling strip, setting needOfScroll
 * and lenghtOfBar. Update reads those values each frame to move the scroll object. Divider objects
 * between icons are pooled: ResetDividers returns them to the deactive list before each layout and
 * CreateDivider reuses or instantiates them.
 */
using UnityEngine;
using System.Collections.Generic;

public class MPScrollHolder : MonoBehaviour
{


    public MainMenuControl mmc;
    public Camera UICam;
	public GameObject DividerPrefab;
	public Transform iconDividerContainer;
	
    /// <summary>
    /// Rightmost x the strip may rest at; Start sets it to -SpacingBTIcon, so with the default 100
    /// the strip springs back to -100 when pulled past that point.
    /// </summary>
    public float leftsideAdj;
    public Transform defaultAnchorTan;
    public List<GameObject> ScrollHolderContainer;
    public int widthIcon;
    public float SpacingBTIcon=100;
    public LayerMask uiLayer;
    public GameObject scroll; 
    /// <summary>
    /// Offset between the pointer and the strip's local position at grab time, so the grabbed point
    /// stays under the pointer while dragging.
    /// </summary>
    Vector3 CLickPos;
    public bool nowTouchBegain; //So we can know if the user is slide or not

    public bool needOfScroll; //true=scroll      false=no scroll
    public float lenghtOfBar;
    public float nGuiScreenWidth;
    int allGuiHolder;
    public float lastElementPos;
    float lastElementPosX;
    /// <summary>
    /// Per-frame decay factor for speedOfBar while coasting; at 0.95 the speed roughly halves after
    /// 14 frames (0.95^14 ≈ 0.49).
    /// </summary>
    public float smoothnessOfScroll = 0.95f;
    public float speedOfBar;
    float deltaTimeX;
    public float SpeedMultiplyer = 1;
    float lenghtOfBarDx;
    Touch scrollTouch;
    public Transform CheckMark;
	public List<IconDivider> listOfIconDividerActive;
	public List<IconDivider> listOfIconDividerDeactive;

	/// <summary>
	/// Hides every active divider and moves it to the deactive pool; the active list is cleared
	/// after the loop rather than during it so the indexing stays valid.
	/// </summary>
	private void ResetDividers()
	{
		for(int i =0;i<listOfIconDividerActive.Count;i++)
		{
			IconDivider id = listOfIconDividerActive[i];
			id.iconDivider.SetActive(false);
			listOfIconDividerDeactive.Add(id);
		}
		listOfIconDividerActive.Clear();
	}

	private void Start()
	{
		leftsideAdj = -SpacingBTIcon;
	}

    /// <summary>
    /// Desktop and mobile branches share the same drag, coast and spring logic and differ only in
    /// where the pointer position comes from.
    /// </summary>
    void Update()
    {
	    if(Application.platform == RuntimePlatform.WindowsPlayer||
	          Application.platform == RuntimePlatform.WindowsEditor||
	          Application.platform == RuntimePlatform.OSXEditor)
	    {
		    if(needOfScroll)
		    {
			    if( Input.GetMouseButtonDown( 0))
			    {
				    nowTouchBegain = false;
				    RaycastHit hit2;
				    
				    Ray ray = UICam.ScreenPointToRay( Input.mousePosition);
				    if( Physics.Raycast( ray, out hit2, 100f, uiLayer.value))
				    {
					    if( hit2.collider.gameObject == scroll)
					    {
						    
						    // The same offset is subtracted back when dragging, so only its x part
						    // matters for the strip's position.
						    CLickPos = Input.mousePosition - scroll.transform.localPosition;
						    nowTouchBegain = true;
					    }
				    }
			    }
			    
			    if( Input.GetMouseButtonUp( 0))
			    {
				    nowTouchBegain = false;
			    }
			    
			    if( nowTouchBegain && !mmc.PopupOpen)
			    {
				    scroll.transform.localPosition = new Vector3( Input.mousePosition.x - CLickPos.x , 0f, 0f);
				    
				    // Speed in local units per second from this frame's movement; after release it
				    // becomes the coasting speed.
				    speedOfBar = ((scroll.transform.localPosition.x - lastElementPosX) / Time.deltaTime) * SpeedMultiplyer;
				    lastElementPosX = scroll.transform.localPosition.x;
			    }
			    else
			    {
				    // Past the left limit the strip moves 10% of the remaining distance toward it
				    // each frame instead of coasting.
				    if( scroll.transform.localPosition.x > leftsideAdj)
				    {
					    scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(leftsideAdj,0f,0f), 0.1f);
				    }
				    else
					    if( scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon)
				    {
					    // Right limit is -lenghtOfBar + nGuiScreenWidth - widthIcon; with
					    // lenghtOfBar 1300, width 1025 and widthIcon 100 the strip settles back to
					    // -375.
					    scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 0f, 0f), 0.1f);
				    }
				    else
				    {
					    // Within bounds the strip coasts at its current speed, which then decays.
					    scroll.transform.localPosition = new Vector3( scroll.transform.localPosition.x + speedOfBar * Time.deltaTime,0f,0f);
					    speedOfBar *= smoothnessOfScroll;
				    }
			    }
			    
			    
			    
			    
		    }
		    else
		    {
			    // With no scrolling needed the strip eases back to the origin.
			    scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, Vector3.zero, 0.1f);
		    }
	    }
	    
	    
	    if(Application.platform == RuntimePlatform.IPhonePlayer ||
	          Application.platform == RuntimePlatform.Android)
	    {
		    //Scroll with Touch
		    if( needOfScroll)
		    {
			    for( int i = 0; i < Input.touchCount; i++)
			    {
				    // Each new touch clears the drag flag and repeats the hit test; a hit on the
				    // strip records the offset and remembers that touch.
				    if( Input.GetTouch(i).phase == TouchPhase.Began)
				    {
					    
					    nowTouchBegain = false;
					    RaycastHit hit2;
					    Ray ray = UICam.ScreenPointToRay( Input.mousePosition);
					    if( Physics.Raycast(ray, out hit2, 100f, uiLayer.value))
					    {
						    if( hit2.collider.gameObject == scroll)
						    {
							    CLickPos = new Vector3( Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 0f) - scroll.transform.localPosition;
							    nowTouchBegain = true;
							    scrollTouch = Input.GetTouch(i);
							    
							    
						    }
					    }
					    
					    
				    }
				    
				    // Only the remembered touch's finger can move the strip or end the drag.
				    if( scrollTouch.fingerId == Input.GetTouch(i).fingerId)
				    {
					    if( Input.GetTouch(i).phase == TouchPhase.Ended)
					    {
						    nowTouchBegain = false;
						    
						    
					    }
					    
					    
					    if( nowTouchBegain && !mmc.PopupOpen)
					    {
						    
						    scroll.transform.localPosition = new Vector3( Input.GetTouch(i).position.x - CLickPos.x, 0f, 0f);
						    
						    speedOfBar = ((scroll.transform.localPosition.x - lastElementPosX) / Time.deltaTime) * SpeedMultiplyer;
						    lastElementPosX = scroll.transform.localPosition.x;
						    
					    }
					    
					    
				    }
				    
				    
			    }
			    
			    // Spring-back and coasting run once per frame after the touch loop, not once per
			    // touch.
			    if( !nowTouchBegain)
			    {
				    
				    if( scroll.transform.localPosition.x > leftsideAdj)
				    {
					    
					    scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(leftsideAdj,0f,0f), 0.1f);
					    
				    }
				    
				    else
					    if( scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon)
				    {
					    
					    scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 0f, 0f), 0.1f);
					    
				    }
				    
				    
				    //if no need
				    else
				    {
					    
					    scroll.transform.localPosition = new Vector3( scroll.transform.localPosition.x + speedOfBar * Time.deltaTime,0f,0f);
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

    /// <summary>
    /// Replaces the icon list and lays it out again with dividers.
    /// </summary>
    public void UpdateScrollContents(List<GameObject> _ScrollHolderContainer){
	    ScrollHolderContainer = _ScrollHolderContainer;
	    ArrangeObject(true);
    }


public void ArrangeObject(bool isNeedDivider = false)
	{
		//restart
		ResetDividers();

		// Expects the strip to be the first child of this object's first child.
		scroll = this.gameObject.transform.GetChild(0).GetChild(0).gameObject;
		// Visible width is twice the anchor's distance from center plus 2.5%; an anchor at x =
		// -500 gives 1025.
		nGuiScreenWidth = 2 * Mathf.Abs(defaultAnchorTan.localPosition.x) * 1.025f;
		allGuiHolder = ScrollHolderContainer.Count;

		if (allGuiHolder > 0)
		{
			// Each icon takes its width plus one gap, with one extra gap at the end; four icons of
			// width 100 and spacing 100 give 900.
			lenghtOfBar = (allGuiHolder * (widthIcon + SpacingBTIcon)) + SpacingBTIcon;
			// Centered layout only when the strip fits and there are at most three icons;
			// otherwise the scrolling layout is used.
			if (lenghtOfBar <= nGuiScreenWidth && allGuiHolder <= 3)
			{
				needOfScroll = false;

				//centering all children

				if (allGuiHolder == 1)
				{
					ScrollHolderContainer[0].transform.localPosition = new Vector3(0f, 0f, 0f);
				}

				else if (allGuiHolder == 2)
				{
					// Two icons sit a quarter of the width either side of center, with the divider
					// at center.
					float space = nGuiScreenWidth / 4;

					ScrollHolderContainer[0].transform.localPosition = new Vector3(-space, 0f, 0f);
					ScrollHolderContainer[1].transform.localPosition = new Vector3(space, 0f, 0f);

					if (isNeedDivider)
					{
						CreateDivider(new Vector3(0f, 0f, 0f));
					}


				}

				else if (allGuiHolder == 3)
				{

					// Three icons at minus a third, zero and plus a third of the width, with
					// dividers halfway between neighbours.
					float space = nGuiScreenWidth / 3;

					ScrollHolderContainer[0].transform.localPosition = new Vector3(-space, 0f, 0f);
					ScrollHolderContainer[1].transform.localPosition = new Vector3(0f, 0f, 0f);
					ScrollHolderContainer[2].transform.localPosition = new Vector3(space, 0f, 0f);

					if (isNeedDivider)
					{
						CreateDivider(new Vector3(-space / 2, 0f, 0f));
						CreateDivider(new Vector3(space / 2, 0f, 0f));
					}



				}

			}
			else
			{
				needOfScroll = true;

				float BiconDIV2;


				for (int i = 0; i < allGuiHolder; i++)
				{
					// Icon i sits at (i+1) pitches minus half the visible width; with a pitch of
					// 200 and width 1025, icon 0 lands at -312.5 and icon 1 at -112.5.
					BiconDIV2 = (i + 1) * (widthIcon + SpacingBTIcon);

					float ElementXPos = (BiconDIV2 - (nGuiScreenWidth * 0.5f)); //for single scroll width

					if (isNeedDivider == true)
					{
						if (i > 0)
						{
							// Half a pitch left of each icon after the first, i.e. midway between
							// neighbours.
							float newDividerXval = ElementXPos - (widthIcon + SpacingBTIcon) / 2; //betweet icon
							CreateDivider(new Vector3(newDividerXval, 0, 0));
						}

					}

					ScrollHolderContainer[i].transform.localPosition = new Vector3(ElementXPos, 0f, 0f); //stdY 0,0

				}

				// Read after the loop, so it holds the last icon's new x.
				lastElementPos = ScrollHolderContainer[allGuiHolder - 1].transform.localPosition.x;
				// Seeds the baseline that speedOfBar is measured from.
				lastElementPosX = scroll.transform.localPosition.x;
				deltaTimeX = Time.deltaTime;

				lenghtOfBarDx = (lenghtOfBar + nGuiScreenWidth - widthIcon) / nGuiScreenWidth;

			}





		}

	}

	#region CreateDivider
	/// <summary>
	/// Uses the first pooled divider if there is one, else instantiates DividerPrefab; either way
	/// it is placed at newPosition and added to the active list.
	/// </summary>
	void CreateDivider(Vector3 newPosition){
		if (listOfIconDividerDeactive.Count>0) {
			IconDivider iD = listOfIconDividerDeactive[0];
			iD.iconDividerTransform.localPosition = newPosition;
			iD.iconDivider.SetActive(true);
			listOfIconDividerActive.Add (iD);
			listOfIconDividerDeactive.Remove (iD);
		} else {
			GameObject go = GameObject.Instantiate(DividerPrefab, Vector3.zero, Quaternion.identity);
			IconDivider iD = go.GetComponent<IconDivider>();
			iD.iconDivider.SetActive(true);
			// Parenting comes before scale, rotation and position so those values are relative to
			// the container.
			iD.iconDividerTransform.parent = iconDividerContainer;
			iD.iconDividerTransform.localScale = Vector3.one;
			iD.iconDividerTransform.localRotation = Quaternion.identity;
			iD.iconDividerTransform.localPosition = newPosition;
			listOfIconDividerActive.Add (iD);
		}
	}
	#endregion
}
