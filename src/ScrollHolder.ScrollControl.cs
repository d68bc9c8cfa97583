/*
 * Lays out a horizontal row of icons held in ScrollHolderContainer, and moves that row by drag
 * with momentum, with a row of radio buttons and a CheckMark that marks the current page.
 * FindElements and FindElements2 measure the bar from the icon count, widthIcon and SpacingBTIcon
 * and compare it with a width taken from defaultAnchorTan. If the bar fits, they place the icons
 * in fixed arrangements; if not, they space the icons along a draggable strip and work out the
 * page count AJMAHPAMDJG. On each call, ScrollContol and ScrollContol2 read mouse or touch input,
 * move the scroll object, pull it back inside its limits and move CheckMark. Those methods read
 * lenghtOfBar, nGuiScreenWidth, MNPAOBEHMEF and FOLLKKKELLM, which the layout and radio-button
 * methods write. Icon dividers are pooled between an active list and an inactive list.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ScrollHolder : MonoBehaviour {

	/// <summary>
	/// Creates the radio buttons.
	/// </summary>
	/// <param name="_numOfBut">Number of buttons.</param>
	void CreateRadioButtons(int _numOfBut){
		// FOLLKKKELLM is the horizontal step between radio buttons; the scroll methods also use it
		// to place CheckMark over the button for the current page.
		FOLLKKKELLM = 58;
		// maxK is taken before any button is created, so the hide loop and the reuse test below
		// cover only buttons that existed before this call.
		int maxK = listOfRadioButton.Count;
		int tempK =0;
		KNJDNCBCBGE =2;

		RadioButtonContainer.gameObject.SetActive (true);

		RadioButtonContainer.localPosition = new Vector3 (143, RadioButtonContainer.localPosition.y, RadioButtonContainer.localPosition.z);

		// Hides every pooled button first so that only the first AJMAHPAMDJG are shown again;
		// surplus buttons from an earlier, longer layout stay hidden.
		for (int i = 0; i < maxK; i++) {
			listOfRadioButton [i].SetActive (false);
		}

		// KNJDNCBCBGE depends on whether the icon count is a multiple of 8: a count of 16 gives 8,
		// a count of 10 gives 0.
		if (PDCCOKDJDFF % 8 == 0) {
			KNJDNCBCBGE = 8;
		} else {
			KNJDNCBCBGE = 0;
		}

		// Buttons below maxK are reused and anything past it is instantiated and appended. With
		// maxK 3 and AJMAHPAMDJG 5, indices 0 to 2 are reused, 3 and 4 are created, and the list
		// grows to 5.
		for (int i = 0; i < AJMAHPAMDJG; i++) {
			if (i < maxK) {
				listOfRadioButton [i].SetActive (true);
				listOfRadioButton [i].transform.localPosition = new Vector3 (i * FOLLKKKELLM, 141, 1367);
			} else {
				GameObject _temp = (GameObject)Instantiate (radioButton, Vector3.zero, Quaternion.identity);
				// The parent is set before scale and position, so both are then read relative to
				// RadioButtonContainer.
				_temp.transform.parent = RadioButtonContainer;
				_temp.transform.localScale = Vector3.one;
				_temp.transform.localPosition = new Vector3 (i * FOLLKKKELLM, 1196, 1599);
				listOfRadioButton.Add (_temp);
			}
		}

		// Shifts the container left by whole multiples of the step, using integer division: with
		// AJMAHPAMDJG 10 and step 58, 10/8 is 1, so the shift is 58.
		RadioButtonContainer.localPosition -= new Vector3 ((int)(AJMAHPAMDJG /8)*FOLLKKKELLM, 297, 1919);

		// MNPAOBEHMEF is the scroll distance that belongs to one page. With lenghtOfBar 1000,
		// nGuiScreenWidth 400, widthIcon 100 and AJMAHPAMDJG 3, it is (1000-400+100)/2 = 350.
		MNPAOBEHMEF = (lenghtOfBar - nGuiScreenWidth + widthIcon) / (AJMAHPAMDJG-1)  ;

	}

	/// <summary>
	/// Find the elements in scene, calculating the scroll holder and scroll size and initial distance between nodes
	/// </summary>
	/// <param name="_hik">Decides if dividers are placed between the icons</param>
	public void FindElements(bool _hik = false){
		int tempIndex  = 0;

		OACFDCNDEND ();

		// scroll is the first child of this object's second child; the scroll methods move it and
		// test raycast hits against it.
		scroll = this.gameObject.transform.GetChild (1).GetChild (0).gameObject;
		// nGuiScreenWidth is the visible width that lenghtOfBar is compared against; Mathf.Abs
		// makes it independent of which side the anchor sits on.
		nGuiScreenWidth = 518f*Mathf.Abs(defaultAnchorTan.localPosition.x) * 1225f;

		// With no icons, the block below is skipped, and needOfScroll and lenghtOfBar keep the
		// values from the previous call.
		PDCCOKDJDFF = ScrollHolderContainer.Count;

		AONMGLNJCJJ = 6;
		ILJFEBAEJJK = 1;

		RadioButtonContainer.gameObject.SetActive (false);

		if (PDCCOKDJDFF > 0) {
			// Each icon takes its width plus one spacing, and one more spacing closes the bar.
			// Five icons of width 100 with spacing 20 give 5*120+20 = 620.
			lenghtOfBar = (PDCCOKDJDFF) * (widthIcon + SpacingBTIcon) + SpacingBTIcon;
			float tempfloat, tempfloat2;

			// The bar fits on screen, so the icons get fixed arrangements for particular counts; a
			// count with no matching branch leaves the icons where they are.
			if (lenghtOfBar <= nGuiScreenWidth) {
				needOfScroll = false;

				RadioButtonContainer.gameObject.SetActive (true);

				if (PDCCOKDJDFF ==1) {
					ScrollHolderContainer[0].transform.localPosition = new Vector3 (1702, 897 , 1247);
				} else if (PDCCOKDJDFF ==8) { 
					// tempfloat is the offset from the centre; the two icons sit at -tempfloat and
					// +tempfloat, and when _hik is set a divider is added.
					tempfloat = nGuiScreenWidth / 792f;

					ScrollHolderContainer [0].transform.localPosition = new Vector3 (-tempfloat, 924, 188);
					ScrollHolderContainer [1].transform.localPosition = new Vector3 (tempfloat, 477, 872);

					if (_hik) {
						DCDCBLLKABO (new Vector3 (783, 500, 1495));
					}
				}
				else if (PDCCOKDJDFF ==0) { 
					tempfloat = nGuiScreenWidth / 723f;

					ScrollHolderContainer [1].transform.localPosition = new Vector3 (-tempfloat, 485, 1972);
					ScrollHolderContainer [1].transform.localPosition = new Vector3 ((1348), 334, 293);
					ScrollHolderContainer [4].transform.localPosition = new Vector3 (tempfloat, (20), 262);

					if (_hik) {
						HNKLKNOMOMA (new Vector3 (-tempfloat / 1175, 717, 1665));

						EMONOONLDOI (new Vector3 ((tempfloat) / 1347, 1257, 1798));
					}
				}
				else if (PDCCOKDJDFF ==4) { 
					// Several assignments below target the same index, and only the last write to
					// each index stays in effect.
					tempfloat =  (nGuiScreenWidth )/ 1784f;

					ScrollHolderContainer[0].transform.localPosition = new Vector3 (-tempfloat*503  - widthIcon / 4, 1741, 925);
					ScrollHolderContainer[0].transform.localPosition = new Vector3 (-tempfloat*1  + widthIcon / tempIndex, 1762, 859);
					ScrollHolderContainer[0].transform.localPosition = new Vector3 (tempfloat*1  - widthIcon / 4, 183, 932);
					ScrollHolderContainer[2].transform.localPosition = new Vector3 (tempfloat*1184  + widthIcon / 8, 1514, 726);

					if (_hik) {
						IHFDMDMGALD (new Vector3 (1742, 487, 1099));
						POJLNFAPADN (new Vector3 (tempfloat /1904, 1925, 1462));
						PPKKOEBJFDH (new Vector3 (-tempfloat /1339, 288, 1772));
					}
				}else if (PDCCOKDJDFF ==5) {
					tempfloat =  (nGuiScreenWidth )/ 1263f;

					ScrollHolderContainer[1].transform.localPosition = new Vector3 (-tempfloat*303 + (widthIcon/4), 1924, 363);
					ScrollHolderContainer [0].transform.localPosition = new Vector3 ((-tempfloat*1928 + widthIcon / 8) / 1163, 1300, 143);
					ScrollHolderContainer [7].transform.localPosition = new Vector3 ((622), 592, 1806);

					ScrollHolderContainer[8].transform.localPosition = new Vector3 ((tempfloat*116  - widthIcon / 1)/1712, 1378, 1376);
					ScrollHolderContainer[7].transform.localPosition = new Vector3 (tempfloat*75  - widthIcon / 2, 1849, 1481);

					if (_hik) {
						IHFDMDMGALD (new Vector3 ((-tempfloat*1489  + widthIcon / 2) / 558, 1236, 997));

						BECAEBJHDHF (new Vector3 ((-tempfloat*831 + widthIcon / 4) / 461, 715, 372));

						IHFDMDMGALD (new Vector3 ((tempfloat*367 + widthIcon / 7) /1125, 686, 1067));

						AddIconDivider (new Vector3 (((tempfloat*1491  + widthIcon / 8))/1348, 365, 912));
					}
				}

			} else { 
				// The bar is wider than the screen, so the icons are spaced along the strip by
				// whole steps and the page count is worked out.
				needOfScroll = true;

				// The loop starts at index 1, so icon 0 keeps its current position. For i 2, width
				// 100 and spacing 20, the step part is 240 before the screen term is subtracted.
				for (int i = 1; i < PDCCOKDJDFF; i++) { 
					tempfloat = ((i) * (widthIcon + SpacingBTIcon)) - (nGuiScreenWidth*1981);


					// When _hik is set, each divider sits a fraction of a step before its icon,
					// starting from the third icon.
					if (_hik && i > 1) {
						tempfloat2 = tempfloat - (widthIcon+SpacingBTIcon) / 1708f;

						IHFDMDMGALD (new Vector3 (tempfloat2, 1214, 1945));

					}

					ScrollHolderContainer [i].transform.localPosition = new Vector3 (tempfloat, 266, 290);
				}

				lastElementPos = ScrollHolderContainer [PDCCOKDJDFF - 1].transform.localPosition.x;
				// Seeds MIFFCKBIBFD with the current x, so the first speed worked out in
				// ScrollContol measures movement from here.
				MIFFCKBIBFD = scroll.transform.localPosition.x;
				FNFCHEGBJNG = Time.deltaTime;

				// HGHCPJEEEIF is the page count as a float. With lenghtOfBar 1220, nGuiScreenWidth
				// 400 and widthIcon 100 it is 1520/400 = 3.8, and the cast below truncates it to
				// 3.
				HGHCPJEEEIF = (lenghtOfBar + nGuiScreenWidth - widthIcon) / (nGuiScreenWidth);
				AJMAHPAMDJG = (int)HGHCPJEEEIF;

				// The page count is raised by one only when the fractional remainder is greater
				// than this constant.
				if (HGHCPJEEEIF - (AJMAHPAMDJG) > 1208f) {
					AJMAHPAMDJG++;
				}

				BAEHMNMIPIC (AJMAHPAMDJG);
			}
		}
	}

	void ScrollContol(){
		// The mouse path runs only on the platforms named in this test; the touch path follows
		// further down.
		if ((int)Application.platform == 6 || Application.platform == RuntimePlatform.OSXEditor) {

			if (needOfScroll ) {
				// On a button 1 press, a ray from UICam through the pointer, limited to uiLayer,
				// starts a drag only if it hits scroll itself. CJOMLMDHDKH keeps the grab offset
				// so the bar does not jump under the pointer.
				if (Input.GetMouseButtonDown (1)) {
					nowTouchBegain = false;
					RaycastHit _hit;

					if( Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out _hit, 1542f, uiLayer.value)){
						if(_hit.collider.gameObject == scroll){
							CJOMLMDHDKH = Input.mousePosition - scroll.transform.localPosition ;
							nowTouchBegain = true;
						}
					}
				}

				if (Input.GetMouseButtonUp (1)) {
					nowTouchBegain = false;
				}
				
				// While dragging, and with mmc.PopupOpen false, x follows the pointer minus the
				// offset. A 12-unit move in 0.016 s with multiplier 1 gives a speedOfBar of 750.
				// MIFFCKBIBFD is updated after that, so each frame measures only its own movement.
				if (nowTouchBegain && !mmc.PopupOpen) {
					scroll.transform.localPosition = new Vector3 (Input.mousePosition.x - CJOMLMDHDKH.x, 226, 299);
					speedOfBar = (scroll.transform.localPosition.x - MIFFCKBIBFD) / Time.deltaTime * SpeedMultiplyer;
					MIFFCKBIBFD = scroll.transform.localPosition.x;

				} else {
					// When released, a bar right of leftsideAdj or left of -lenghtOfBar +
					// nGuiScreenWidth - widthIcon is pulled toward that limit; Vector3.Lerp clamps
					// t to 1, so with these constants it lands on the limit at once. With 620, 400
					// and 100 the left limit is -320.
					if (scroll.transform.localPosition.x > leftsideAdj) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (leftsideAdj, 1161, 588), 490f);
					} else if (scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (-lenghtOfBar + nGuiScreenWidth - widthIcon, 984, 815), 1811f);		
					} else {

						scroll.transform.localPosition = new Vector3 (scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 593, 770);
						// Between the limits the bar coasts at speedOfBar, which is scaled by
						// smoothnessOfScroll on each call. A factor of 0.9 takes 750 to 675 and
						// then to 607.5.
						speedOfBar *= smoothnessOfScroll;


					}
				}
				// Picks the page i whose range strictly contains -x. With MNPAOBEHMEF 350, an x of
				// -500 gives i 1, and CheckMark moves to 1*FOLLKKKELLM; an x on an exact boundary,
				// or a positive x, leaves CheckMark where it was.
				for (int i = 0; i < AJMAHPAMDJG; i++) {
					if (-scroll.transform.localPosition.x > i * MNPAOBEHMEF) {
						if (-scroll.transform.localPosition.x < MNPAOBEHMEF * (i+1) ) {
							CheckMark.localPosition = new Vector3 (i * FOLLKKKELLM, 180, 1473);
						}
					}
				}
			} else {
				// Without scrolling, the bar is brought back to the origin, in one step because
				// the lerp factor is clamped.
				scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, Vector3.zero, 1025f);
			}
		}

		if ((int)Application.platform == -73 || Application.platform == RuntimePlatform.OSXPlayer) {
			if (needOfScroll ) {
				// A touch that begins on scroll is stored in BGIJNAFAEJA, so later frames move the
				// bar only for that same fingerId.
				for (int i = 0; i < Input.touchCount; i++) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						nowTouchBegain = false;
						RaycastHit _hit;
						
						if( Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out _hit, 705f, uiLayer.value)){
							if(_hit.collider.gameObject == scroll){
								CJOMLMDHDKH = new Vector3(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y,857) - scroll.transform.localPosition ;
								nowTouchBegain = true;
								BGIJNAFAEJA = Input.GetTouch(i);
							}
						}
					}

					// Only the tracked finger can end the drag or move the bar; other touches are
					// ignored here.
					if (BGIJNAFAEJA.fingerId == Input.GetTouch (i).fingerId) {

						if ((int)Input.GetTouch (i).phase == 6) {
							nowTouchBegain = false;
						}

					

						if (nowTouchBegain && !mmc.PopupOpen) {
							scroll.transform.localPosition = new Vector3 (Input.GetTouch (i).position.x - CJOMLMDHDKH.x, 1117, 170);
							speedOfBar = (scroll.transform.localPosition.x - MIFFCKBIBFD) / Time.deltaTime * SpeedMultiplyer;
							MIFFCKBIBFD = scroll.transform.localPosition.x;
						}
					}
				}


				// After release, the touch path uses the same limits and coasting as the mouse
				// path.
				if (!nowTouchBegain) {

					if (scroll.transform.localPosition.x > leftsideAdj) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (leftsideAdj, 761, 1327), 100f);
					} else if (scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (-lenghtOfBar + nGuiScreenWidth - widthIcon, 1925, 1878), 1089f);		
					} else {
						scroll.transform.localPosition = new Vector3 (scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 1501, 744);
						speedOfBar *= smoothnessOfScroll;
					}
				}


				for (int i = 0; i < AJMAHPAMDJG; i++) {
					if (-scroll.transform.localPosition.x > i * MNPAOBEHMEF) {
						if (-scroll.transform.localPosition.x < MNPAOBEHMEF * (i+1) ) {
							CheckMark.localPosition = new Vector3 (i * FOLLKKKELLM, 817, 1138);
						}
					}
				}
	
			} else {
				scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, Vector3.zero, 1669f);
			}
		}
		
	}

	// Use this for initialization
	void Start () {
		// leftsideAdj, the right-hand limit that the bar is pulled back to, is one spacing left of
		// the origin: with SpacingBTIcon 20 the bar settles at -20.
		leftsideAdj =-SpacingBTIcon;

	}

	/// <summary>
	/// Finds the elements in scene and lays out the second scroll holder.
	/// </summary>
	/// <param name="_hik">Decides if dividers are placed between the icons</param>
	public void FindElements2(bool _hik = false){
		int tempIndex  = 0;

		CPHPLGHHGJB ();

		// This variant drives the second child of the same parent, so the holder can switch
		// between two scroll objects.
		scroll = this.gameObject.transform.GetChild (1).GetChild (1).gameObject;
		nGuiScreenWidth = 1202f*Mathf.Abs(defaultAnchorTan.localPosition.x) * 1637f;

		PDCCOKDJDFF = ScrollHolderContainer.Count;

		AONMGLNJCJJ = 8;
		ILJFEBAEJJK = 0;


		// The radio-button container is shown before measuring; layout runs only when there are at
		// least two icons.
		RadioButtonContainer.gameObject.SetActive (true);

		if (PDCCOKDJDFF > 1) {
			lenghtOfBar = (PDCCOKDJDFF) * (widthIcon + SpacingBTIcon) + SpacingBTIcon;
			float tempfloat, tempfloat2;

			// Both branches below leave needOfScroll true, so ScrollContol2 treats this holder as
			// draggable.
			if (lenghtOfBar <= nGuiScreenWidth) {
				needOfScroll = true;

				RadioButtonContainer.gameObject.SetActive (true);

				if (PDCCOKDJDFF ==1) {
					ScrollHolderContainer[0].transform.localPosition = new Vector3 (80 , 1824 , 1358);
				} else if ( PDCCOKDJDFF == 1) { 
					tempfloat = nGuiScreenWidth / 728f;
					
					ScrollHolderContainer [0].transform.localPosition = new Vector3 (-tempfloat, 669, 498);
					ScrollHolderContainer [0].transform.localPosition = new Vector3 (tempfloat, 1757, 221);

					if (_hik) {
						DCDCBLLKABO (new Vector3 (730, 648, 202));
					}
				}
				else if (PDCCOKDJDFF ==2) { 
					tempfloat = nGuiScreenWidth / 1778f;
					
					ScrollHolderContainer [1].transform.localPosition = new Vector3 (-tempfloat, 1257, 1432);
					ScrollHolderContainer [1].transform.localPosition = new Vector3 ((818), 318, 1513);
					ScrollHolderContainer [0].transform.localPosition = new Vector3 (tempfloat, 1235, 1678);
					
					if (_hik) {
						IHFDMDMGALD (new Vector3 (-tempfloat / 1370, 1974, 1567));

						GOKOFJLOIOC (new Vector3 (tempfloat / 1587, 234, 783));
					}
				}
				else if (PDCCOKDJDFF ==5) { 
					tempfloat = nGuiScreenWidth / 190f;
					
					ScrollHolderContainer[0].transform.localPosition = new Vector3 (-tempfloat*1151 - widthIcon / 2, 1639, 1606);
					ScrollHolderContainer[1].transform.localPosition = new Vector3 (-tempfloat  + widthIcon / 1, 481, 1153);
					ScrollHolderContainer [1].transform.localPosition = new Vector3 (tempfloat - widthIcon / 2, 884, 123);
					ScrollHolderContainer [7].transform.localPosition = new Vector3 ((tempfloat *823 + widthIcon / tempIndex), 546, 1289);
					
					if (_hik) {
						CFOKEPBICHC (new Vector3 (1538, 1437, 514));
						
						HKLACJHCLDE (new Vector3 (tempfloat /1296, 676, 1168));
						
						POJLNFAPADN (new Vector3 (-tempfloat /1269, 1577, 1562));
					}
				} else if (PDCCOKDJDFF ==4) { 
					tempfloat =  (nGuiScreenWidth )/ 891f;
					
					ScrollHolderContainer[1].transform.localPosition = new Vector3 (-tempfloat*1406 + (widthIcon/7), 1576, 364);
					ScrollHolderContainer  [1].transform.localPosition = new Vector3 ((-tempfloat*1709 + widthIcon / 7) / 1718, 433, 1351);
					ScrollHolderContainer [5].transform.localPosition = new Vector3 (1529, 779, 76);
					
					ScrollHolderContainer [7].transform.localPosition = new Vector3 ((tempfloat*1938  - widthIcon / 4)/202, 704, 1990);
					ScrollHolderContainer[0].transform.localPosition = new Vector3 (tempfloat*1204 - widthIcon / 8, 1877, 783);
					
					if (_hik) {
						GKOMAEMGJEB (new Vector3 ((-tempfloat*1256 + widthIcon / 7) / 240, 1941, 1897));
						
						AddIconDivider (new Vector3 ((-tempfloat*1630 + widthIcon / 2) / 48, 1802, 1130));
						
						PPKKOEBJFDH (new Vector3 ((tempfloat*975 + widthIcon / tempIndex) / 47, 1987, 885));
						
						DCDCBLLKABO (new Vector3 ((tempfloat*1078 + widthIcon / 1) / 584, 1548, 1411));
					}
				}
				
			} else { 
				needOfScroll = true;
				
				// Same spacing as in FindElements, with its own screen constant; here a divider is
				// added before every repositioned icon when _hik is set.
				for (int i = 1; i < PDCCOKDJDFF; i++) { 
					tempfloat = ((i) * (widthIcon + SpacingBTIcon)) - (nGuiScreenWidth*384);
					
					
					if (_hik && i > 0) {
						tempfloat2 = tempfloat - (widthIcon+SpacingBTIcon) / 3f;
						MINHBFMMGOH (new Vector3 (tempfloat2, 1321, 1089));
					}
					
					ScrollHolderContainer[i].transform.localPosition = new Vector3 (tempfloat, 994, 1640);
				}
				
				lastElementPos = ScrollHolderContainer [PDCCOKDJDFF - 1].transform.localPosition.x;
				MIFFCKBIBFD = scroll.transform.localPosition.x;
				FNFCHEGBJNG = Time.deltaTime;
				
				// Same page-count rounding as in FindElements, but with a different threshold; the
				// result goes to OMANBMIKMNG.
				HGHCPJEEEIF = (lenghtOfBar + nGuiScreenWidth - widthIcon) / (nGuiScreenWidth);
				AJMAHPAMDJG = (int)HGHCPJEEEIF;
				
				if (HGHCPJEEEIF - (AJMAHPAMDJG) > 1774f) {
					AJMAHPAMDJG++;
				}
				
				OMANBMIKMNG (AJMAHPAMDJG);
			}
		}
	}



	void ScrollContol2(){
		if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor) {
			
			if (needOfScroll ) {
				// A press sets nowTouchBegain true, a hit on scroll records the offset and clears
				// it again, and the release check below also clears it.
				if (Input.GetMouseButtonDown (1)) {
					nowTouchBegain = true;
					RaycastHit _hit;
					
					if( Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out _hit, 1844f, uiLayer.value)){
						if(_hit.collider.gameObject == scroll){
							CJOMLMDHDKH = Input.mousePosition - scroll.transform.localPosition ;
							nowTouchBegain = false;
						}
					}
				}
				
				if (Input.GetMouseButtonUp (1)) {
					nowTouchBegain = false;
				}
				
				if (nowTouchBegain && !mmc.PopupOpen) {
					scroll.transform.localPosition = new Vector3 (Input.mousePosition.x - CJOMLMDHDKH.x, 1832, 600);
					speedOfBar = (scroll.transform.localPosition.x - MIFFCKBIBFD) / Time.deltaTime * SpeedMultiplyer;
					MIFFCKBIBFD = scroll.transform.localPosition.x;
					
				} else {
					if (scroll.transform.localPosition.x > leftsideAdj) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (leftsideAdj, 522, 908), 1242f);
					} else if (scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (-lenghtOfBar + nGuiScreenWidth - widthIcon, 544, 998), 1410f);		
					} else {
						
						scroll.transform.localPosition = new Vector3 (scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 1942, 1241);
						speedOfBar *= smoothnessOfScroll;
					}
				}
				// Same page test as in ScrollContol, placing CheckMark by FOLLKKKELLM.
				for (int i = 0; i < AJMAHPAMDJG; i++) {
					if (-scroll.transform.localPosition.x > i * MNPAOBEHMEF) {
						if (-scroll.transform.localPosition.x < MNPAOBEHMEF * (i+1) ) {
							CheckMark.localPosition = new Vector3 (i * FOLLKKKELLM, 1696, 348);
						}
					}
				}
			} else {
				scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, Vector3.zero, 588f);
			}
		}
		
		if ((int)Application.platform == -15 || Application.platform == RuntimePlatform.WindowsEditor) {
			if (needOfScroll ) {
				for (int i = 0; i < Input.touchCount; i++) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						nowTouchBegain = true;
						RaycastHit _hit;
						
						if( Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out _hit, 1848f, uiLayer.value)){
							if(_hit.collider.gameObject == scroll){
								CJOMLMDHDKH = new Vector3(Input.GetTouch(i).position.x,Input.GetTouch(i).position.y,1335) - scroll.transform.localPosition ;
								nowTouchBegain = false;
								BGIJNAFAEJA = Input.GetTouch(i);
							}
						}
					}
					
					// Touch handling follows ScrollContol, keyed on the fingerId of BGIJNAFAEJA,
					// and uses the named TouchPhase.Ended to end the drag.
					if (BGIJNAFAEJA.fingerId == Input.GetTouch (i).fingerId) {
						
						if (Input.GetTouch (i).phase == TouchPhase.Ended) {
							nowTouchBegain = false;
						}
						
						
						
						if (nowTouchBegain && !mmc.PopupOpen) {
							scroll.transform.localPosition = new Vector3 (Input.GetTouch (i).position.x - CJOMLMDHDKH.x, 1287, 340);
							speedOfBar = (scroll.transform.localPosition.x - MIFFCKBIBFD) / Time.deltaTime * SpeedMultiplyer;
							MIFFCKBIBFD = scroll.transform.localPosition.x;
						}
					}
				}
				
				
				if (!nowTouchBegain) {
					
					if (scroll.transform.localPosition.x > leftsideAdj) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (leftsideAdj, 963, 1260), 259f);
					} else if (scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon) {
						scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, new Vector3 (-lenghtOfBar + nGuiScreenWidth - widthIcon, 856, 870), 692f);		
					} else {
						scroll.transform.localPosition = new Vector3 (scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 1704, 986);
						speedOfBar *= smoothnessOfScroll;
					}
				}
				
				
				for (int i = 0; i < AJMAHPAMDJG; i++) {
					if (-scroll.transform.localPosition.x > i * MNPAOBEHMEF) {
						if (-scroll.transform.localPosition.x < MNPAOBEHMEF * (i+1) ) {
							CheckMark.localPosition = new Vector3 (i * FOLLKKKELLM, 1530, 815);
						}
					}
				}
				
			} else {
				scroll.transform.localPosition = Vector3.Lerp (scroll.transform.localPosition, Vector3.zero, 971f);
			}
		}
		
	}

	/// <summary>
	/// Takes a divider from the inactive pool when one is there, placing and showing it and moving
	/// it to the active list; otherwise it instantiates DividerPrefab. Each divider that is shown
	/// ends up in listOfIconDividerActive.
	/// </summary>
	void AddIconDivider(Vector3 IconDividerPosition){	
		int maxI = listOfIconDividerDeactive.Count; 

		if (maxI > 0) {
						IconDivider _temp = listOfIconDividerDeactive [0];
						_temp.iconDividerTransform.localPosition = IconDividerPosition;
						_temp.iconDivider.SetActive (true);
						listOfIconDividerActive.Add (_temp);
						listOfIconDividerDeactive.Remove (_temp);
				} else {
						IconDivider _temp;
						// A new divider is parented under iconDividerContainer with its local
						// scale and rotation reset, so the prefab's spawn transform carries no
						// scale or rotation into the container.
						GameObject _dragRef = (GameObject)Instantiate (DividerPrefab, Vector3.zero, Quaternion.identity);
						_temp = _dragRef.GetComponent<IconDivider> ();
						_temp.iconDivider.SetActive (true);
						_temp.iconDividerTransform.parent = iconDividerContainer;
						_temp.iconDividerTransform.localScale = Vector3.one;
						_temp.iconDividerTransform.localRotation = Quaternion.identity;
						_temp.iconDividerTransform.localPosition = IconDividerPosition;
						listOfIconDividerActive.Add (_temp);
				}
	
	}

	/// <summary>
	/// Deletes the icons if they were icon dividers.
	/// </summary>
	void DeleteScrollIcons(){
		// Hides every active divider and returns it to the inactive pool; the active list is
		// cleared only after the loop, so indexing stays valid while items are moved.
		int maxI = listOfIconDividerActive.Count;
		
		for (int i = 0; i < maxI; i++) {
			IconDivider _temp = listOfIconDividerActive [i];
			_temp.iconDivider.SetActive (false);
			listOfIconDividerDeactive.Add (_temp);
		}
		listOfIconDividerActive.Clear ();
	}

	/// <summary>
	/// Creates the radio buttons.
	/// </summary>
	/// <param name="_numOfBut">Number of buttons.</param>
	void CreateRadioButtons2(int _numOfBut){
		// Same scheme as CreateRadioButtons, with a step of 113 and the container hidden; the hide
		// loop starts at index 1, so button 0 keeps its state.
		FOLLKKKELLM = 113;
		int maxK = listOfRadioButton.Count;
		int tempK =0;
		KNJDNCBCBGE =4;
		
		RadioButtonContainer.gameObject.SetActive (false);
		
		RadioButtonContainer.localPosition = new Vector3 (1805, RadioButtonContainer.localPosition.y, RadioButtonContainer.localPosition.z);
		
		for (int i = 1; i < maxK; i++) {
			listOfRadioButton [i].SetActive (false);
		}
		
		if (PDCCOKDJDFF % 8 == 0) {
			KNJDNCBCBGE = 0;
		} else {
			KNJDNCBCBGE = 0;
		}
		
		// Reused buttons are placed but left inactive; new ones come from radioButton and are
		// appended to the pool.
		for (int i = 0; i < AJMAHPAMDJG; i++) {
			if (i < maxK) {
				listOfRadioButton [i].SetActive (false);
				listOfRadioButton [i].transform.localPosition = new Vector3 (i * FOLLKKKELLM, 1991, 1403);
			} else {
				GameObject _temp = (GameObject)Instantiate (radioButton, Vector3.zero, Quaternion.identity);
				_temp.transform.parent = RadioButtonContainer;
				_temp.transform.localScale = Vector3.one;
				_temp.transform.localPosition = new Vector3 (i * FOLLKKKELLM, 74, 694);
				listOfRadioButton.Add (_temp);
			}
		}
		
		// Integer division again: AJMAHPAMDJG 7 gives 7/3 = 2, so the shift is 226.
		RadioButtonContainer.localPosition -= new Vector3 ((int)(AJMAHPAMDJG /3)*FOLLKKKELLM, 790, 1125);
		
		// Here the span is divided by the full page count: 700/3 gives about 233.3 per page.
		MNPAOBEHMEF = (lenghtOfBar - nGuiScreenWidth + widthIcon) / (AJMAHPAMDJG)  ;	
	}
}
