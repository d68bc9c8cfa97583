/*
 * Lays out a row of icons and lets the user drag it sideways. ArrangeObject measures the visible
 * width from defaultAnchorTan. It then either places up to five icons at fixed fractions of that
 * width, or, when the row is wider, spaces them at a fixed pitch, sets needOfScroll and spawns one
 * CheckMark per page loaded from Resources. Update calls Idle every frame, which on iPhone and
 * Android drags the bar by mouse or touch, coasts it with decaying speed, pulls it back inside its
 * bounds and moves CheckMark to the current page. ArrangeObject has to run first, because Idle
 * reads the lengths, the page count and pageWith that it sets.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScrollHolder : MonoBehaviour {
	public MainMenuControl mmc;
	public Camera UICam;
	int pageMarkSpacing;
	public float leftsideAdj ;
	public Transform defaultAnchorTan;
	public List<GameObject> ScrollHolderContainer;
	public int widthIcon;
	public LayerMask uiLayer;
	public GameObject scroll;
	Vector3 distance;
	public bool nowTouchBegain;
	public bool needOfScroll;
	public float lenghtOfBar;
	public float nGuiScreenWidth ;
	int totalElement;
	public float lastElementPos;
	float lastScrollXPos;
	public float speedOfBar;
	float speedCounter;
	Touch MyTap;
	/// <summary>
	/// Number of pages, rounded up in ArrangeObject and used by the page loops in Idle.
	/// </summary>
	int pageTotalElement;
	public Transform RadioButtonContainer;
	public Transform CheckMark;
	float MaxElementCounter;
	/// <summary>
	/// Width of one page, set to half the visible width in SpawnCheckMark.
	/// </summary>
	float pageWith ;
	int initialLocation;
	/// <summary>
	/// X spacing between page marks. At 1 the marks sit one local unit apart.
	/// </summary>
	int initialPage;
	

	public float SpacingBTIcon;
	public float smoothnessOfScroll;
	public float SpeedMultiplyer ;

	#region activities
	/// <summary>
	/// With addRadio set, marks are also added between icons. The fitting layouts handle only
	/// counts 1 to 5, so any other count that fits leaves the icons where they were.
	/// </summary>
	public void ArrangeObject (bool addRadio = false) {
		// Sets the bar's highest resting x to minus one spacing before any layout.
		Initialization();
		scroll = this.gameObject.transform.GetChild(0).GetChild (0).gameObject;
		//GuiScreenWidth
		nGuiScreenWidth = 2f * Mathf.Abs(defaultAnchorTan.localPosition.x) *1.025f;

		totalElement = ScrollHolderContainer.Count;
		initialLocation = 2;
		initialPage = 1;
		RadioButtonContainer.gameObject.SetActive (true);
		if (totalElement > 0) {
			// One pitch per icon plus a trailing gap. 5 icons of width 100 with spacing 100 give
			// 1100.
			lenghtOfBar = totalElement * (widthIcon+SpacingBTIcon) +SpacingBTIcon;
			if (lenghtOfBar <= nGuiScreenWidth) {
				needOfScroll = false;
				RadioButtonContainer.gameObject.SetActive(false); 
				if (totalElement == 1) {
					ScrollHolderContainer[0].transform.localPosition = new Vector3(0,0,0);
				} else if (totalElement == 2) {
					// Two icons sit at plus and minus a quarter of the visible width, so a width
					// of 600 gives -150 and 150.
					float xDist = nGuiScreenWidth / 4;
					ScrollHolderContainer[0].transform.localPosition = new Vector3(-xDist,0,0);
					ScrollHolderContainer[1].transform.localPosition = new Vector3(xDist,0,0);
					if (addRadio) {
						AddRadio(new Vector3(0,0,0));
					}
				} else if (totalElement == 3) {
					float xDist = nGuiScreenWidth / 3f;
					ScrollHolderContainer[0].transform.localPosition = new Vector3(-xDist,0,0);
					ScrollHolderContainer[1].transform.localPosition = new Vector3(0,0,0);
					ScrollHolderContainer[2].transform.localPosition = new Vector3(xDist,0,0);
					if (addRadio) {
						AddRadio(new Vector3(-xDist/2,0,0));
						AddRadio(new Vector3(xDist/2,0,0));
					}
				} else if (totalElement == 4) {
					// Four icons use eighths of the width, nudged outward by fractions of
					// widthIcon. The inner pair sits near plus and minus one eighth, the outer
					// pair near plus and minus two eighths.
					float xDist = nGuiScreenWidth / 8;
					ScrollHolderContainer[0].transform.localPosition = new Vector3(-xDist * 2 - widthIcon/4,0,0);
					ScrollHolderContainer[1].transform.localPosition = new Vector3(-xDist + widthIcon/8,0,0);
					ScrollHolderContainer[2].transform.localPosition = new Vector3(xDist - widthIcon/8,0,0);
					ScrollHolderContainer[3].transform.localPosition = new Vector3(xDist* 2 +widthIcon/4,0,0);
					if (addRadio) {
						AddRadio(new Vector3(0,0,0));
						AddRadio(new Vector3(xDist/2,0,0));
						AddRadio(new Vector3(-xDist/2,0,0));
					}
				} else if (totalElement == 5) {
					float xDist = nGuiScreenWidth / 5;
					ScrollHolderContainer[0].transform.localPosition = new Vector3(-xDist * 2 + widthIcon/4,0,0);
					ScrollHolderContainer[1].transform.localPosition = new Vector3((-xDist * 2 + widthIcon/4)/2,0,0);
					ScrollHolderContainer[2].transform.localPosition = new Vector3(0,0,0);
					ScrollHolderContainer[3].transform.localPosition = new Vector3((xDist * 2 - widthIcon/4)/2,0,0);
					ScrollHolderContainer[4].transform.localPosition = new Vector3(xDist * 2 -widthIcon/4,0,0);

					if (addRadio) {
						AddRadio(new Vector3((-xDist * 2 + widthIcon/4)/2,0,0));
						AddRadio(new Vector3((-xDist * 2 + widthIcon/4)/4,0,0));
						AddRadio(new Vector3((xDist * 2 + widthIcon/4)/2,0,0));
						AddRadio(new Vector3((xDist * 2 + widthIcon/4)/4,0,0));
					}
				}
			} else { 
				needOfScroll = true;  
				float firstScourtPos;
				float totalElementCorrection;
				for (int i = 0; i < totalElement; i++) {
					// Slot i starts one pitch per slot from the left screen edge. Width 600 and
					// pitch 200 give i = 0 at -100 and i = 1 at 100.
					firstScourtPos = (i +1) *(widthIcon+SpacingBTIcon) -nGuiScreenWidth /2f;
					if (addRadio && i > 0) {
						// The mark goes half a pitch before each icon after the first, so it lands
						// midway between neighbours. For i = 1 that is 100 - 100 = 0.
						totalElementCorrection = firstScourtPos - (widthIcon+SpacingBTIcon)/2;
						AddRadio(new Vector3(totalElementCorrection,0,0));
					}
					ScrollHolderContainer[i].transform.localPosition = new Vector3(firstScourtPos,0,0);
				}
				lastElementPos = ScrollHolderContainer[totalElement-1].transform.localPosition.x ;
				lastScrollXPos = scroll.transform.localPosition.x;
				speedCounter = Time.deltaTime;
				// (1100 + 600 - 100) / 600 = 2.67 truncates to 2, and any fraction above zero adds
				// a page, giving 3.
				MaxElementCounter = (lenghtOfBar+nGuiScreenWidth- widthIcon)/nGuiScreenWidth;
				pageTotalElement = (int)MaxElementCounter;
				if (MaxElementCounter - pageTotalElement >0)
					pageTotalElement++;
				SpawnCheckMark(pageTotalElement);
			}

		}
	}

	void Update() { Idle(); }
	/// <summary>
	/// Mouse branch on iPhone, then touch branch on iPhone or Android. Each branch drags, or coasts
	/// and clamps, then updates CheckMark.
	/// </summary>
	void Idle() {
		
		if ( Application.platform == RuntimePlatform.IPhonePlayer) {
			if (needOfScroll) {
				// A press sets the drag flag even when the ray misses the bar. Only a hit
				// refreshes the grip offset in distance.
				if (Input.GetMouseButtonDown(0)) {
					nowTouchBegain =true;
					RaycastHit hit;
					if (Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition),out hit,Mathf.Infinity,uiLayer.value)) {
						if (hit.collider.gameObject == scroll) {
							distance = Input.mousePosition - scroll.transform.localPosition;
							nowTouchBegain = true;
						}
					}
				}
				if ( Input.GetMouseButtonUp(0)) {
					nowTouchBegain = false;
				}
				if (nowTouchBegain && !mmc.PopupOpen) {
					scroll.transform.localPosition = new Vector3(Input.mousePosition.x  - distance.x,0,0);

					// Speed is the x change divided by Time.deltaTime, scaled by SpeedMultiplyer.
					// It is kept for coasting after release.
					speedOfBar = (scroll.transform.localPosition.x -lastScrollXPos) / Time.deltaTime * SpeedMultiplyer;
					lastScrollXPos = scroll.transform.localPosition.x;
				} else {
					
					if(scroll.transform.localPosition.x > leftsideAdj) {
						// Lerp clamps t to 0..1, so t = 5 snaps the bar onto the bound at once.
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(leftsideAdj,0,0),5f);
					 }else if ( scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth- widthIcon) {
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(-lenghtOfBar + nGuiScreenWidth- widthIcon,0,0),5f);
					}else {
						
						scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime,0,0);
						speedOfBar *= smoothnessOfScroll ;
						
					} 
				}
				// Page lookup starts at 1 here, so page 0 never moves CheckMark in this branch.
				for(int i = 1 ; i <pageTotalElement ;i++) {
					if (-scroll.transform.localPosition.x >i * pageWith) {
						if (-scroll.transform.localPosition.x <pageWith*(i+1)) {
							CheckMark.localPosition = new Vector3(i*initialPage,0,0) ;
						}
					}
				}
			} else {
				scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,Vector3.zero,5f);
			}
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			if (needOfScroll) {

				for(int i =0;i<Input.touchCount; i++) {
					if (Input.GetTouch(i).phase == TouchPhase.Began) {
						nowTouchBegain =true;
						RaycastHit hit;
						if(Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition),out hit,Mathf.Infinity,uiLayer.value)) {
							if (hit.collider.gameObject == scroll) {
								distance = new Vector3(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y,10) - scroll.transform.localPosition;							
								nowTouchBegain = true;
								MyTap = Input.GetTouch(i);
							}
						}
					}
					// Only the finger stored in MyTap moves the bar. Moved keeps the drag alive,
					// and Ended or Canceled ends it.
					if (MyTap.fingerId == Input.GetTouch(i).fingerId) {
						if ( Input.GetTouch(i).phase == TouchPhase.Moved) {
							nowTouchBegain = true;
						}
						if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled) {
							nowTouchBegain = false;
						}
						if (nowTouchBegain && !mmc.PopupOpen) {
							scroll.transform.localPosition = new Vector3(Input.GetTouch(i).position.x - distance.x,-45,0);

							speedOfBar = (scroll.transform.localPosition.x -lastScrollXPos) / Time.deltaTime * SpeedMultiplyer;								
							lastScrollXPos = scroll.transform.localPosition.x;
						}
					}
				}
				// Coasting and bound correction run once per frame, after all touches have been
				// scanned.
				if (!nowTouchBegain) {
					if(scroll.transform.localPosition.x > leftsideAdj) {
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(leftsideAdj,0,0),10f);
					}else if ( scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth- widthIcon) {
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(-lenghtOfBar + nGuiScreenWidth- widthIcon,0,0),10f);
					}else {
						scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime,0,0);
						speedOfBar *= smoothnessOfScroll ;
					} 
				}
				// The page whose range holds -x gets the mark. With pageWith 300 and x = -450 that
				// is i = 1.
				for(int i = 0 ; i <pageTotalElement ;i++) {
					if(-scroll.transform.localPosition.x >i * pageWith) {
						if (-scroll.transform.localPosition.x <pageWith*(i+1)) {
							CheckMark.localPosition = new Vector3(i*initialPage,-45,0) ;
						}
					}
				}
			} else {
				scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,Vector3.zero,5f);
			}
		} 
	}
	#endregion

	/// <summary>
	/// Instantiates totalPageChecker marks from the Resources asset "CheckMark" under
	/// RadioButtonContainer, at x = i * initialPage. Then it fixes pageWith at half the visible
	/// width, so Idle's page loops need this to have run.
	/// </summary>
	void SpawnCheckMark(int totalPageChecker) {
		GameObject checkMark;
		for (int i = 0; i < totalPageChecker; i++) {
			checkMark = Instantiate(Resources.Load("CheckMark")) as GameObject;
			checkMark.transform.SetParent(RadioButtonContainer);
			checkMark.transform.localScale = Vector3.one;
			checkMark.transform.localPosition = new Vector3(i*initialPage,0,0);

		}
		pageWith =nGuiScreenWidth/2f;
	}

	#region Construction

	/// <summary>
	/// Adds one mark at the given local position, with unit scale, under RadioButtonContainer.
	/// </summary>
	void AddRadio(Vector3 location) {
		GameObject checkMark;
		checkMark = Instantiate(Resources.Load("CheckMark")) as GameObject;
		checkMark.transform.SetParent(RadioButtonContainer);
		checkMark.transform.localScale = Vector3.one;
		checkMark.transform.localPosition = location;
	}
	void Initialization() {
		this.leftsideAdj = - SpacingBTIcon;
	}
	#endregion

}
