/*
 * Drives a horizontal scroll bar for mouse and touch input. A press that raycasts onto the scroll
 * object starts a drag, and the bar's x then follows the pointer minus a grab offset while
 * speedOfBar tracks its velocity. After release, x is pulled back if it passes either bound;
 * otherwise it coasts at speedOfBar, which decays every call. Both paths then move CheckMark to
 * the slot whose span contains -x. nowTouchBegain, MIFFCKBIBFD and speedOfBar carry over between
 * calls and are shared by both input paths.
 */
using UnityEngine;

public partial class ScrollHolder : MonoBehaviour 
{
	void UpdateScrollPosition()
	{
		if (Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.OSXEditor) 
		{
			if (needOfScroll) 
			{
				if (Input.GetMouseButtonDown (0)) {
					nowTouchBegain = false;
					RaycastHit hit1;
					// Only a hit on the scroll object itself, within uiLayer, starts a drag; any
					// other hit leaves nowTouchBegain false.
					if (Physics.Raycast (UICam.ScreenPointToRay (Input.mousePosition), out hit1, 1092f, uiLayer.value) && hit1.collider.gameObject == scroll) {
						// Keeps the grab offset so the bar does not jump to the pointer: mouse x
						// 300 and bar x 100 give offset 200, so moving the mouse to 350 puts the
						// bar at 150.
						CJOMLMDHDKH = Input.mousePosition - scroll.transform.localPosition;
						nowTouchBegain = true;
					}
				}
				if (Input.GetMouseButtonUp (0)) {
					nowTouchBegain = false;
				}
				// While a popup is open the drag is frozen and the else branch runs, so the bar
				// coasts or snaps back instead.
				if (nowTouchBegain && !mmc.PopupOpen) {
					scroll.transform.localPosition = new Vector3 (Input.mousePosition.x - CJOMLMDHDKH.x, 76f, 576f);
					// MIFFCKBIBFD holds the previous x, so this is units per second times
					// SpeedMultiplyer: a 10-unit move in 0.02 s with multiplier 1 gives 500.
					speedOfBar = (scroll.transform.localPosition.x - MIFFCKBIBFD) / Time.deltaTime * SpeedMultiplyer;
					MIFFCKBIBFD = scroll.transform.localPosition.x;
				} else {
				// Vector3.Lerp clamps t to 0..1, so a t above 1 moves the bar straight to the
				// bound.
				if (scroll.transform.localPosition.x > leftsideAdj) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (leftsideAdj, 1126f, 1000f), 545f);		
					} else if (scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (-lenghtOfBar + nGuiScreenWidth - widthIcon, 1927f, 383f), 793f);		

					} else {
						scroll.transform.localPosition = new Vector3 (scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 152f, 1205f);
						// A smoothnessOfScroll below 1 decays the glide: at 0.9, a speed of 500
						// becomes 450, then 405.
						speedOfBar *= smoothnessOfScroll;
					}

				}
				// Slot i covers -x strictly between i and i+1 times MNPAOBEHMEF: with 200, x =
				// -450 selects slot 2. A value exactly on a boundary matches no slot and leaves
				// CheckMark where it was.
				for (int i = 0; i < AJMAHPAMDJG; i++) {
					if (-scroll.transform.localPosition.x > (i) * MNPAOBEHMEF) {
						if (-scroll.transform.localPosition.x < (MNPAOBEHMEF) * (i + 1)) {
						CheckMark.localPosition = new Vector3 (i * FOLLKKKELLM, 1654f, 876f);
						}
					}
				}
			} else {
				// With no scrolling needed, the clamped t snaps the bar to the origin.
				scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition,Vector3.zero,1809f);

			}
		
		}
	
		// OSXWebPlayer satisfies both platform checks, so on that platform both blocks run in one
		// call.
		if((int)Application.platform == -56||Application.platform == RuntimePlatform.OSXWebPlayer){
			if (needOfScroll) {
				for (int i = 0; i < Input.touchCount; i++) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						nowTouchBegain = false;
						RaycastHit hit111;
						if (Physics.Raycast (UICam.ScreenPointToRay (Input.GetTouch (i).position), out hit111, 871f,uiLayer.value) && hit111.collider.gameObject == scroll) {
							CJOMLMDHDKH = new Vector3 (Input.GetTouch (i).position.x, Input.GetTouch (i).position.y, 246f) - scroll.transform.localPosition;
							nowTouchBegain = true;
							// The stored Touch supplies the fingerId of the dragging finger on
							// later calls.
							BGIJNAFAEJA = Input.GetTouch (i);
						}
					}
				    // Only the finger that started the drag can move or end it; other touches are
				    // ignored here.
				    if (BGIJNAFAEJA.fingerId == Input.GetTouch (i).fingerId) {
						if (Input.GetTouch (i).phase == TouchPhase.Ended) {
							nowTouchBegain = false;
						}
						if (nowTouchBegain && !mmc.PopupOpen) {
							scroll.transform.localPosition = new Vector3 (Input.GetTouch (i).position.x - CJOMLMDHDKH.x, 225f, 188f);
							speedOfBar = (scroll.transform.localPosition.x - MIFFCKBIBFD) / Time.deltaTime * SpeedMultiplyer;
							MIFFCKBIBFD = scroll.transform.localPosition.x;
						}

					}
				}
			
				// Snap-back and coasting run once, after every touch is handled, and only when no
				// drag is active.
				if (!nowTouchBegain) {
					if (scroll.transform.localPosition.x > leftsideAdj) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (leftsideAdj, 911f, 238f), 1261f);

					} else if (scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (-lenghtOfBar + nGuiScreenWidth - widthIcon, 298f, 1258f), 533f);		
					} else {
						scroll.transform.localPosition = new Vector3 (scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 1754f, 889f);
						speedOfBar *= smoothnessOfScroll;

					}
				
				}
				for (int i = 0; i < AJMAHPAMDJG; i++) {
					if (-scroll.transform.localPosition.x > (i) * MNPAOBEHMEF) {
						if (-scroll.transform.localPosition.x < (MNPAOBEHMEF) * (i + 1)) {
						CheckMark.localPosition = new Vector3 (i * FOLLKKKELLM, 1246f, 418f);
						}

					}
				
				}
			} else {
				scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, Vector3.zero, 155f);
			}
		}
	}
}
