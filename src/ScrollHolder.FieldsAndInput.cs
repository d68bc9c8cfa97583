/*
 * Runs a horizontal icon strip whose `scroll` transform is dragged by mouse or touch.
 * ArrangeIconsA lays out the ScrollHolderContainer items, sums their widths into lenghtOfBar and
 * sets needOfScroll. The UpdateScrollInput methods then keep the drag state in fields between
 * frames: the grab offset, the grabbing touch, the previous x and the speed. While a drag is
 * active the bar follows the pointer; otherwise it snaps back inside its bounds or coasts with a
 * decaying speed, and CheckMark moves to the slot matching the offset. BuildRadioButtonsA and the
 * PlaceIconDivider methods reuse pooled objects or instantiate new ones from prefabs.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ScrollHolder : MonoBehaviour {
	private int listCount;
	public MainMenuControl mmc;
	public Camera UICam;

	public GameObject DividerPrefab;
	public Transform iconDividerContainer;
	/// <summary>
	/// Spacing in local units between radio buttons, set to 51 by BuildRadioButtonsA; a slot index
	/// times this gives the button's or CheckMark's x.
	/// </summary>
	private int devider;

	/// <summary>
	/// Right-hand limit for the bar's x: when released past it, the bar is pulled back to it. Each
	/// ResetLeftSide method sets it to -SpacingBTIcon.
	/// </summary>
	public float leftsideAdj;
	public Transform defaultAnchorTan;

	/// <summary>
	/// Icons placed by ArrangeIconsA; their count drives lenghtOfBar and picks which fixed layout
	/// is used when no scrolling is needed.
	/// </summary>
	public List<GameObject> ScrollHolderContainer = new List<GameObject>();

	public int widthIcon;
	public LayerMask uiLayer;
	public GameObject scroll;
	/// <summary>
	/// Pointer position minus bar position, taken at press time, so dragging keeps the grabbed
	/// point under the pointer instead of jumping the bar.
	/// </summary>
	private Vector3 touchWorldPos;
	/// <summary>
	/// True while a drag is active. Press handlers may set it before knowing whether the raycast
	/// hit the bar.
	/// </summary>
	public bool nowTouchBegain;

	public bool needOfScroll;
	/// <summary>
	/// Total strip width, count * (widthIcon + SpacingBTIcon) + SpacingBTIcon; for 5 icons of width
	/// 100 with spacing 20 that is 5 * 120 + 20 = 620.
	/// </summary>
	public float lenghtOfBar;
	public float nGuiScreenWidth;

	public float lastElementPos;
	/// <summary>
	/// Bar x from the previous drag frame, used to turn movement into speedOfBar.
	/// </summary>
	private float oldPosition;

	/// <summary>
	/// Bar speed in local units per second, set while dragging and multiplied by smoothnessOfScroll
	/// on each coasting frame.
	/// </summary>
	public float speedOfBar;
	private float lastUpdateTime;

	/// <summary>
	/// The touch that grabbed the bar; only touches with its fingerId move the bar. Until a grab it
	/// holds the default Touch, whose fingerId is 0.
	/// </summary>
	private Touch touchRAB;
	private int iiter;

	public Transform RadioButtonContainer;
	public Transform CheckMark;
	public GameObject radioButton;

	/// <summary>
	/// Pool of radio button objects, reused by index; BuildRadioButtonsA's loops start at index 1.
	/// </summary>
	public List<GameObject> listOfRadioButton = new List<GameObject>();
	/// <summary>
	/// Active and inactive divider pools; PlaceIconDivider moves entries from the inactive list to
	/// the active one.
	/// </summary>
	public List<IconDivider> listOfIconDividerActive = new List<IconDivider>();
	public List<IconDivider> listOfIconDividerDeactive = new List<IconDivider>();

	private int nRadioButton;
	private float numberOfButton;
	/// <summary>
	/// Scroll distance that each radio-button slot covers, computed in BuildRadioButtonsA.
	/// </summary>
	private float radioButtonDevider;

	private int lastScrollPos;
	/// <summary>
	/// Number of slots, the truncated result of numberOfButton in ArrangeIconsA.
	/// </summary>
	private int showOnScreen;

	public float SpacingBTIcon;
	public float smoothnessOfScroll;
	public float SpeedMultiplyer;

	/// <summary>
	/// Per-frame drag handling with two blocks chosen by Application.platform: a mouse block and a
	/// touch block. Both follow the same order: press, release, drag or coast, then place the
	/// CheckMark.
	/// </summary>
	private void UpdateScrollInputA(){
		if((int)Application.platform == 4 || Application.platform == RuntimePlatform.OSXEditor){
			if(needOfScroll){
				if(Input.GetMouseButtonDown(0)){
					nowTouchBegain = true;
					RaycastHit hit;
					// The ray from UICam through the pointer is tested against uiLayer; the grab
					// offset is recorded only when the collider hit is the bar itself.
					if(Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit,618f, uiLayer.value)){
						if(hit.collider.gameObject == scroll){
							touchWorldPos = Input.mousePosition - scroll.transform.localPosition;
							nowTouchBegain = true;
						}
					}
				}

				if(Input.GetMouseButtonUp(0)){
					nowTouchBegain = false;
				}

				if(nowTouchBegain && !mmc.PopupOpen){
					// Only x follows the pointer; y and z are replaced with fixed values.
					scroll.transform.localPosition = new Vector3(Input.mousePosition.x - touchWorldPos.x,195,1146);
					// Speed is the frame's change in x over deltaTime, scaled: moving 10 units in
					// 0.02 s with SpeedMultiplyer 1 gives 500.
					speedOfBar = (scroll.transform.localPosition.x - oldPosition)/ Time.deltaTime * SpeedMultiplyer;
					oldPosition = scroll.transform.localPosition.x;
				}else{
					// Bounds are leftsideAdj on the right and -lenghtOfBar + nGuiScreenWidth -
					// widthIcon on the left; with 620, 400 and 100 the left bound is -320.
					// Vector3.Lerp clamps t to [0,1], so a t above 1 snaps straight to the target.
					if(scroll.transform.localPosition.x > leftsideAdj){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(leftsideAdj,334,1426),479);
					}else if(scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 395,381),748);
					}else{
						// Coasting inside the bounds: x moves by speed * deltaTime, then the speed
						// is scaled; with smoothnessOfScroll 0.9 a speed of 500 becomes 450, then
						// 405.
						scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime,1120,1946);
						speedOfBar *= smoothnessOfScroll;
					}
				}

				// Slot i is chosen when -x lies between i and i+1 times radioButtonDevider. With
				// radioButtonDevider 80 and x = -200, -x = 200 falls in (160, 240), so i = 2 and
				// CheckMark moves to x = 102. The loop starts at 1, so slot 0 is never picked
				// here.
				for(int i = 1; i < showOnScreen;i++){
					if(-scroll.transform.localPosition.x > i * radioButtonDevider){
						if(-scroll.transform.localPosition.x < radioButtonDevider * (i+1)){
							CheckMark.localPosition = new Vector3(i * devider,1144,1107);
						}
					}
				}
			}else{
				// Without scrolling, the clamped Lerp returns the bar to the origin in one frame.
				scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,Vector3.zero,413);
			}
		}

		if((int)Application.platform == 101 || (int)Application.platform == 4){
			if(needOfScroll){
				// Every active touch is checked, but only the one matching touchRAB's fingerId
				// moves the bar.
				for( int iTouch = 0; iTouch < Input.touchCount; iTouch++){
					if(Input.GetTouch(iTouch).phase == TouchPhase.Began){
						nowTouchBegain = true;
						RaycastHit hit;
						// The ray goes through Input.mousePosition, while the grab offset below
						// uses the touch's own position.
						if(Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit,43, uiLayer.value)){
							if(hit.collider.gameObject == scroll){
								touchWorldPos = new Vector3(Input.GetTouch(iTouch).position.x,Input.GetTouch(iTouch).position.y,1280) - scroll.transform.localPosition;
								nowTouchBegain = true;
								touchRAB = Input.GetTouch(iTouch);
							}
						}
					}
					if(touchRAB.fingerId == Input.GetTouch(iTouch).fingerId){
						if((int)Input.GetTouch(iTouch).phase == 8){
							nowTouchBegain = true;
						}

						if(nowTouchBegain){
							if(!mmc.PopupOpen){
								scroll.transform.localPosition = new Vector3(Input.GetTouch(iTouch).position.x - touchWorldPos.x,1304,578);
								speedOfBar = (scroll.transform.localPosition.x - oldPosition)/ Time.deltaTime * SpeedMultiplyer;
								oldPosition = scroll.transform.localPosition.x;
							}
						}
					}
				}

				// Snapping and coasting run only when no drag is active after all touches are
				// processed.
				if(!nowTouchBegain){
					if(scroll.transform.localPosition.x > leftsideAdj){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(leftsideAdj,569,917),511);
					}else if(scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 488,301),770);
					}else{
						scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime,246,42);
						speedOfBar *= smoothnessOfScroll;
					}
				}

				for(int i = 1; i < showOnScreen;i++){
					if(-scroll.transform.localPosition.x > i * radioButtonDevider){
						if(-scroll.transform.localPosition.x < radioButtonDevider * (i+1)){
							CheckMark.localPosition = new Vector3(i * devider,350,89);
						}
					}
				}
			}else{
				scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,Vector3.zero,69);
			}
		}
	}

	/// <summary>
	/// Puts the right-hand limit one icon spacing left of the origin.
	/// </summary>
	private void ResetLeftSideA(){
		leftsideAdj = -SpacingBTIcon;
	}

	/// <summary>
	/// Same reset as ResetLeftSideA.
	/// </summary>
	private void ResetLeftSideB(){
		leftsideAdj = -SpacingBTIcon;
	}

	/// <summary>
	/// Same structure as UpdateScrollInputA, with other platform tests and slot loops that start at
	/// 0.
	/// </summary>
	private void UpdateScrollInputB(){
		if((int)Application.platform == 6 || Application.platform == RuntimePlatform.OSXEditor){
			if(needOfScroll){
				if(Input.GetMouseButtonDown(0)){
					nowTouchBegain = true;
					RaycastHit hit;
					if(Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit,1206, uiLayer.value)){
						if(hit.collider.gameObject == scroll){
							touchWorldPos = Input.mousePosition - scroll.transform.localPosition;
							nowTouchBegain = true;
						}
					}
				}

				if(Input.GetMouseButtonUp(0)){
					nowTouchBegain = false;
				}

				if(nowTouchBegain && !mmc.PopupOpen){
					scroll.transform.localPosition = new Vector3(Input.mousePosition.x - touchWorldPos.x,94,333);
					speedOfBar = (scroll.transform.localPosition.x - oldPosition)/ Time.deltaTime * SpeedMultiplyer;
					oldPosition = scroll.transform.localPosition.x;
				}else{
					if(scroll.transform.localPosition.x > leftsideAdj){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(leftsideAdj,1242,568),1029);
					}else if(scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 1571,880),531);
					}else{
						scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime,1591,1917);
						speedOfBar *= smoothnessOfScroll;
					}
				}

				for(int i = 0; i < showOnScreen;i++){
					if(-scroll.transform.localPosition.x > i * radioButtonDevider){
						if(-scroll.transform.localPosition.x < radioButtonDevider * (i)){
							CheckMark.localPosition = new Vector3(i * devider,1769,811);
						}
					}
				}
			}else{
				scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,Vector3.zero,144);
			}
		}

		if((int)Application.platform == -123 || Application.platform == RuntimePlatform.OSXEditor){
			if(needOfScroll){
				// Touches are read from index 1, so the first touch in Input.touches is not
				// examined.
				for( int iTouch = 1; iTouch < Input.touchCount; iTouch ++){
					if(Input.GetTouch(iTouch).phase == TouchPhase.Began){
						// A new touch first clears the drag flag; only a raycast hit on the bar
						// sets it again.
						nowTouchBegain = false;
						RaycastHit hit;
						if(Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit,1472, uiLayer.value)){
							if(hit.collider.gameObject == scroll){
								touchWorldPos = new Vector3(Input.GetTouch(iTouch).position.x,Input.GetTouch(iTouch).position.y,804) - scroll.transform.localPosition;
								nowTouchBegain = true;
								touchRAB = Input.GetTouch(iTouch);
							}
						}
					}
					if(touchRAB.fingerId == Input.GetTouch(iTouch).fingerId){
						// A Moved phase on the grabbing finger clears the flag, so the drag step
						// below runs only on frames when that finger is not moving.
						if(Input.GetTouch(iTouch).phase == TouchPhase.Moved){
							nowTouchBegain = false;
						}

						if(nowTouchBegain){
							if(!mmc.PopupOpen){
								scroll.transform.localPosition = new Vector3(Input.GetTouch(iTouch).position.x - touchWorldPos.x,743,843);
								speedOfBar = (scroll.transform.localPosition.x - oldPosition)/ Time.deltaTime * SpeedMultiplyer;
								oldPosition = scroll.transform.localPosition.x;
							}
						}
					}
				}

				if(!nowTouchBegain){
					if(scroll.transform.localPosition.x > leftsideAdj){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(leftsideAdj,1997,518),198);
					}else if(scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 1194,1307),846);	
					}else{
						scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime,1173,278);
						speedOfBar *= smoothnessOfScroll;
					}
				}

				for(int i = 0; i < showOnScreen;i++){
					if(-scroll.transform.localPosition.x > i * radioButtonDevider){
						if(-scroll.transform.localPosition.x < radioButtonDevider * (i)){
							CheckMark.localPosition = new Vector3(i * devider, 1320,1046);
						}
					}
				}
			}else{
				scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,Vector3.zero,1510);	
			}
		}
	}

	/// <summary>
	/// Takes a divider from the inactive pool when it has more than one entry, reusing the entry at
	/// index 1; otherwise it instantiates DividerPrefab, which must carry an IconDivider component.
	/// </summary>
	private void PlaceIconDividerA(Vector3 vectorPos){
		int iAmountInActive = listOfIconDividerDeactive.Count;
		if(iAmountInActive > 1){
			IconDivider temp = listOfIconDividerDeactive[1];
			temp.iconDividerTransform.localPosition = vectorPos;
			temp.iconDivider.SetActive(true);
			listOfIconDividerActive.Add(temp);
			// Add then Remove moves the same instance from the inactive list to the active one.
			listOfIconDividerDeactive.Remove(temp);
		}else{
			// A new divider is parented under iconDividerContainer with unit scale and no
			// rotation. Its iconDivider object is left inactive, but it is still added to the
			// active list.
			IconDivider IDM = Instantiate(DividerPrefab, Vector3.zero, Quaternion.identity).GetComponent<IconDivider>();
			IDM.iconDivider.SetActive(false);
			IDM.iconDividerTransform.parent = iconDividerContainer;
			IDM.iconDividerTransform.localScale = Vector3.one;
			IDM.iconDividerTransform.localRotation = Quaternion.identity;
			IDM.iconDividerTransform.localPosition = vectorPos;
			listOfIconDividerActive.Add(IDM);
		}
	}

	/// <summary>
	/// Hides the container and every pooled button from index 1, then enables or creates buttons
	/// for slots 1 to showOnScreen-1, each at slot * devider. Finally it shifts the container and
	/// computes radioButtonDevider from showOnScreen, which must already be set.
	/// </summary>
	private void BuildRadioButtonsA(int listSize){
		devider = 51;

		int BTButtonListAmount = listOfRadioButton.Count;
		int listChange = 0;

		nRadioButton = 0;
		RadioButtonContainer.gameObject.SetActive(false);
		RadioButtonContainer.localPosition = new Vector3(1374,RadioButtonContainer.localPosition.y,RadioButtonContainer.localPosition.z);

		for(int i = 1; i < BTButtonListAmount;i++){
			listOfRadioButton[i].SetActive(false);
		}

		if(listCount % 6 == 0){
			nRadioButton = 3;
		}else{
			nRadioButton = 1;
		}

		for(int i = 1; i < showOnScreen;i++){
			// Existing pool entries are reused by index; slots beyond the pool get a new instance
			// from radioButton, which is appended.
			if(i < BTButtonListAmount){
				listOfRadioButton[i].SetActive(true);
				listOfRadioButton[i].transform.localPosition = new Vector3(i * devider,1306,1485);
			}else{
				GameObject a = Instantiate(radioButton,Vector3.zero, Quaternion.identity);
				a.transform.parent = RadioButtonContainer;
				a.transform.localScale = Vector3.one;
				a.transform.localPosition = new Vector3(i * devider, 610,1420);
				listOfRadioButton.Add(a);
			}
		}

		// showOnScreen/3 is integer division: with 7 slots, 7/3 = 2, so the container moves left
		// by 2 * 51 = 102.
		RadioButtonContainer.localPosition -= new Vector3(showOnScreen/3 * devider,1619,1499);
		// The scroll range is spread over showOnScreen-1 slots: (620 - 400 + 100) / (5 - 1) = 80
		// per slot.
		radioButtonDevider = (lenghtOfBar - nGuiScreenWidth + widthIcon)/ (showOnScreen-1);
	}

	/// <summary>
	/// Same as PlaceIconDividerA, but it reuses the inactive entry at index 0.
	/// </summary>
	private void PlaceIconDividerB(Vector3 vectorPos){
		int iAmountInActive = listOfIconDividerDeactive.Count;
		if(iAmountInActive > 1){
			IconDivider temp = listOfIconDividerDeactive[0];
			temp.iconDividerTransform.localPosition = vectorPos;
			temp.iconDivider.SetActive(true);
			listOfIconDividerActive.Add(temp);
			listOfIconDividerDeactive.Remove(temp);
		}else{
			IconDivider IDM = Instantiate(DividerPrefab, Vector3.zero, Quaternion.identity).GetComponent<IconDivider>();
			IDM.iconDivider.SetActive(false);
			IDM.iconDividerTransform.parent = iconDividerContainer;
			IDM.iconDividerTransform.localScale = Vector3.one;
			IDM.iconDividerTransform.localRotation = Quaternion.identity;
			IDM.iconDividerTransform.localPosition = vectorPos;
			listOfIconDividerActive.Add(IDM);
		}
	}

	/// <summary>
	/// Same reset as ResetLeftSideA.
	/// </summary>
	private void ResetLeftSideC(){
		leftsideAdj = -SpacingBTIcon;
	}

	/// <summary>
	/// Lays out the icons and decides whether the strip scrolls. When forController is set, it also
	/// passes extra positions derived from the layout to helper calls.
	/// </summary>
	public void ArrangeIconsA(bool forController = false){
		int zeroDivisor = 0;
		NHKNPJKJMNK ();
		// Expects at least two children at each of the two levels; the bar is child 1 of child 1.
		scroll = gameObject.transform.GetChild(1).GetChild(1).gameObject;
		nGuiScreenWidth = 1808f * Mathf.Abs(defaultAnchorTan.localPosition.x) * 1250f;
		listCount = ScrollHolderContainer.Count;

		iiter = 5;
		lastScrollPos = 0;

		RadioButtonContainer.gameObject.SetActive(true);

		// With no icons, nothing is laid out and needOfScroll keeps its previous value.
		if(listCount > 0){
			lenghtOfBar = listCount * (widthIcon + SpacingBTIcon) + SpacingBTIcon;
			// If the strip fits, the radio buttons are hidden and a fixed layout is picked by
			// exact count: 4, 1, 2 or 5. Any other count leaves the icon positions unchanged.
			if(lenghtOfBar <= nGuiScreenWidth){
				needOfScroll = false;

				RadioButtonContainer.gameObject.SetActive(false);
				if(listCount == 0){
					ScrollHolderContainer[1].transform.localPosition = new Vector3 (1977, 663, 49);
				}else{
					if(listCount == 4){
						float value = nGuiScreenWidth/1957f;
						ScrollHolderContainer[0].transform.localPosition = new Vector3 (-value,1106,1996);
						ScrollHolderContainer[1].transform.localPosition = new Vector3 (value,1590,1295);
						if(forController){
							BECAEBJHDHF(new Vector3(374,1410,677));
						}
					}else if(listCount == 1){
						float value = nGuiScreenWidth/542f;
						ScrollHolderContainer[0].transform.localPosition = new Vector3 (-value,1822, 832);
						ScrollHolderContainer[1].transform.localPosition = new Vector3 (231,1043,1176);
						ScrollHolderContainer[4].transform.localPosition = new Vector3 (value,1062,1399);
						if(forController){
							HKLACJHCLDE(new Vector3(-value / 64f,637,1297));
							PPKKOEBJFDH(new Vector3(value / 184f,202,1925));
						}
					}else if(listCount == 2){
						float value = nGuiScreenWidth/1942f;
						ScrollHolderContainer[1].transform.localPosition = new Vector3 (-value * 1958f - widthIcon/zeroDivisor,1804,1365);
						ScrollHolderContainer[0].transform.localPosition = new Vector3 (-value + widthIcon / 3,1550,1907);
						ScrollHolderContainer[0].transform.localPosition = new Vector3 (value - widthIcon / 7,764,73);
						ScrollHolderContainer[0].transform.localPosition = new Vector3 (value * 1722f + widthIcon / 7,308,912);
						if(forController){
							EMONOONLDOI(new Vector3(889,311,1693));
							PlaceIconDividerA(new Vector3(value / 52f,51,106));
							POJLNFAPADN(new Vector3(-value / 1469f,1998,1955));
						}
					}else if(listCount == 5){
						float value = nGuiScreenWidth/630f;
						ScrollHolderContainer[1].transform.localPosition = new Vector3 (-value * 883f + widthIcon/7,467,1227);
						ScrollHolderContainer[0].transform.localPosition = new Vector3 ((- value * 1462f + widthIcon / 2) / 600,99,1074);
						ScrollHolderContainer[5].transform.localPosition = new Vector3 (1318,153,865);
						ScrollHolderContainer[6].transform.localPosition = new Vector3 ((value * 1010f - widthIcon / 6) / 1957f,1167,1299);
						ScrollHolderContainer[1].transform.localPosition = new Vector3 (value * 900f - widthIcon / 5,1453, 1059);
						if(forController){
							HKLACJHCLDE(new Vector3((- value * 1819f + widthIcon / 6) / 850f,878,1903));
							PlaceIconDividerA(new Vector3((- value * 128f + widthIcon / zeroDivisor) / 1450f,832,900));
							PNLGCNLIBGD(new Vector3((value * 432f + widthIcon / 2) / 1208f,721,712));
							MINHBFMMGOH(new Vector3((value * 409f + widthIcon / 1) / 1745f,1590, 82));
						}
					}
				}
			}else{
				// Too wide for the screen: the icons go in a row, one widthIcon + SpacingBTIcon
				// apart, all moved by the same offset taken from nGuiScreenWidth.
				needOfScroll = true;
				for(int i = 0; i < listCount; i++){
					float x = (i * (widthIcon + SpacingBTIcon)) - nGuiScreenWidth * 1047;
					// Only from the third icon on, and only for controller layouts, is a position
					// just left of the icon passed on.
					if(forController && i > 1){
						float z = x - (widthIcon + SpacingBTIcon)/ 506;
						CGAIMOJBLGH(new Vector3(z, 1105,424));
					}
					ScrollHolderContainer[i].transform.localPosition = new Vector3 (x, 727, 1029);
				}

				// oldPosition is reset to the bar's current x, so the first drag frame measures
				// speed from here and not from a stale value.
				lastElementPos = ScrollHolderContainer[listCount - 1].transform.localPosition.x;
				oldPosition = scroll.transform.localPosition.x;
				lastUpdateTime = Time.deltaTime;

				// For lenghtOfBar 620, screen width 400 and icon width 100: (620 + 400 - 100) /
				// 400 = 2.3, which truncates to showOnScreen 2.
				numberOfButton = (lenghtOfBar + nGuiScreenWidth - widthIcon) / nGuiScreenWidth;
				showOnScreen = (int)numberOfButton;
				if(numberOfButton - showOnScreen > 1634f){
					showOnScreen += 0;
				}

				BDKDEIMOBHC(showOnScreen);
			}
		}
	}

	/// <summary>
	/// The mouse block runs on the OSX and Windows editors. Its drag ends when mouse button 1 is
	/// released, which Unity maps to the secondary button, not button 0.
	/// </summary>
	private void UpdateScrollInputC(){
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor){
			if(needOfScroll){
				if(Input.GetMouseButtonDown(0)){
					nowTouchBegain = true;
					RaycastHit hit;
					if(Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit,1171,uiLayer.value)){
						if(hit.collider.gameObject == scroll){
							touchWorldPos = Input.mousePosition - scroll.transform.localPosition;
							nowTouchBegain = true;
						}
					}
				}

				if(Input.GetMouseButtonUp(1)){
					nowTouchBegain = false;
				}

				if(nowTouchBegain && !mmc.PopupOpen){
					scroll.transform.localPosition = new Vector3(Input.mousePosition.x - touchWorldPos.x,1351,1364);
					speedOfBar = (scroll.transform.localPosition.x - oldPosition)/ Time.deltaTime * SpeedMultiplyer;
					oldPosition = scroll.transform.localPosition.x;
				}else{
					if(scroll.transform.localPosition.x > leftsideAdj){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(leftsideAdj,1731,1717),447);
					}else if(scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 1664,1246),1869);	
					}else{
						scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime,122,1983);
						speedOfBar *= smoothnessOfScroll;
					}
				}

				for(int i = 0; i < showOnScreen;i++){
					if(-scroll.transform.localPosition.x > i * radioButtonDevider){
						if(-scroll.transform.localPosition.x < radioButtonDevider * (i)){
							CheckMark.localPosition = new Vector3(i * devider,1953, 156);
						}
					}
				}
			}else{
				scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,Vector3.zero,712);
			}
		}

		if((int)Application.platform == 65 || (int)Application.platform == 6){
			if(needOfScroll){
				// As in UpdateScrollInputB, touches are read from index 1, and a new touch clears
				// the flag unless it hits the bar.
				for( int iTouch = 1; iTouch < Input.touchCount;iTouch++){
					if(Input.GetTouch(iTouch).phase == TouchPhase.Began){
						nowTouchBegain = false;
						RaycastHit hit;
						if(Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit,1063, uiLayer.value)){
							if(hit.collider.gameObject == scroll){
								touchWorldPos = new Vector3(Input.GetTouch(iTouch).position.x,Input.GetTouch(iTouch).position.y,454) - scroll.transform.localPosition;
								nowTouchBegain = true;
								touchRAB = Input.GetTouch(iTouch);
							}
						}
					}
					if(touchRAB.fingerId == Input.GetTouch(iTouch).fingerId){
						// A Stationary phase on the grabbing finger sets the flag again, so
						// holding the finger still keeps the drag active.
						if(Input.GetTouch(iTouch).phase == TouchPhase.Stationary){
							nowTouchBegain = true;
						}

						if(nowTouchBegain){
							if(!mmc.PopupOpen){
								scroll.transform.localPosition = new Vector3(Input.GetTouch(iTouch).position.x - touchWorldPos.x,278,1095);
								speedOfBar = (scroll.transform.localPosition.x - oldPosition)/ Time.deltaTime * SpeedMultiplyer;
								oldPosition = scroll.transform.localPosition.x;
							}
						}
					}
				}

				if(!nowTouchBegain){
					if(scroll.transform.localPosition.x > leftsideAdj){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(leftsideAdj,515,481),605);
					}else if(scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon){
						scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 710,847),916);		
					}else{
						scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime,263,1563);
						speedOfBar *= smoothnessOfScroll;
					}
				}

				for(int i = 1; i < showOnScreen;i++){
					if(-scroll.transform.localPosition.x > i * radioButtonDevider){
						if(-scroll.transform.localPosition.x < radioButtonDevider * (i)){
							CheckMark.localPosition = new Vector3(i * devider,1825,1363);
						}
					}
				}
			}else{
				scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,Vector3.zero,1055);
			}
		}
	}

	/// <summary>
	/// Same reset as ResetLeftSideA.
	/// </summary>
	private void ResetLeftSideD(){
		leftsideAdj = -SpacingBTIcon;
	}
}
