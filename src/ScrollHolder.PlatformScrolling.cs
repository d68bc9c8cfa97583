/*
 * Lays out a horizontal bar of icons from ScrollHolderContainer and lets the user drag it on the
 * editor and selected desktop and web players. InstantiateScrollMenu measures the bar against a
 * width derived from defaultAnchorTan. When the bar fits, it positions a fixed set of icons and
 * hides the radio buttons. Otherwise it spaces the icons along x, seeds the drag state and calls
 * SetupRadioButtons to build page indicators and the page width MNPAOBEHMEF. The per-frame scroll
 * methods then follow mouse or touch input, coast or pull the bar back inside its bounds, and move
 * CheckMark to the current page. Icon dividers are pooled: the clear, recycle and place methods
 * move each one between listOfIconDividerActive and listOfIconDividerDeactive.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ScrollHolder : MonoBehaviour {

    /// <summary>
    /// Must run before any scroll method, because it sets scroll, needOfScroll, lenghtOfBar and
    /// nGuiScreenWidth, and the page fields those methods read when scrolling is needed.
    /// </summary>
    public void InstantiateScrollMenu(bool withIconDiver = false) {
        Vector3 AnchorTanLocalPosition = defaultAnchorTan.localPosition;
        // Returning the current dividers to the pool first keeps dividers from an earlier layout
        // from staying shown, and refills the pool before new ones are placed.
        ClearScrollIconDivider();
        // GetChild throws if this object has fewer than two children or the second child has none,
        // so the hierarchy must provide both.
        scroll = base.gameObject.transform.GetChild(1).GetChild(0).gameObject;
        // Scales with the absolute anchor x, so an anchor at x = -1 and one at x = 1 both give 411
        // * 1 * 440 = 180840.
        nGuiScreenWidth = 411f * Mathf.Abs(AnchorTanLocalPosition.x) * 440f;
        // PDCCOKDJDFF is the icon count; when it is zero, nothing past enabling the radio
        // container runs.
        PDCCOKDJDFF = ScrollHolderContainer.Count;

        AONMGLNJCJJ = 6;
        ILJFEBAEJJK = 1;
        // The container is switched on here and switched off only in the fitting branch, so an
        // empty icon list leaves it active.
        RadioButtonContainer.gameObject.SetActive(true);

        if (PDCCOKDJDFF > 0) {
            // Each icon takes one width plus one spacing, and one more spacing closes the bar:
            // widthIcon 100, SpacingBTIcon 10 and 5 icons give 5 * 110 + 10 = 560.
            lenghtOfBar = PDCCOKDJDFF * (widthIcon + SpacingBTIcon) + SpacingBTIcon;
            // The bar fits, so scrolling is turned off; only counts of 5 and 8 get explicit
            // positions, and other counts keep the positions they already have.
            if (lenghtOfBar <= nGuiScreenWidth) {
                needOfScroll = false;
                RadioButtonContainer.gameObject.SetActive(false);
                float screenAdj;
                if (PDCCOKDJDFF == 5) {
                    // For five icons the offset is the available width divided down by a fixed
                    // factor, then mirrored to either side of centre.
                    screenAdj = nGuiScreenWidth / 933f * 1;
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-screenAdj, 433f, 1627f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(screenAdj, 945f, 40f);
                    if (withIconDiver)
                        HNKLKNOMOMA(new Vector3(775f, 1586f, 994f));
                } else if (PDCCOKDJDFF == 8) {
                    // For eight icons each x comes from screenAdj scaled by a per-slot factor,
                    // nudged by a fraction of widthIcon.
                    screenAdj = nGuiScreenWidth / 1597f;
                    ScrollHolderContainer[1].transform.localPosition = new Vector3((-screenAdj) * 1207f + widthIcon / 7, 1616f, 1282f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(((-screenAdj) * 821f + widthIcon / 4) / 1913f, 768f, 1348f);
                    ScrollHolderContainer[5].transform.localPosition = new Vector3(1930f, 1546f, 1980f);
                    ScrollHolderContainer[4].transform.localPosition = new Vector3(((screenAdj) * 1724f - widthIcon / 4) / 1482f, 728f, 156f);
                    ScrollHolderContainer[6].transform.localPosition = new Vector3((screenAdj) * 1951f - widthIcon / 5, 217f, 1375f);
                    // Each divider position uses the same screenAdj and widthIcon mix as the
                    // icons; the last one goes through the pool via PlaceIconDividerHidden.
                    if (withIconDiver) {
                        KFLEFBKMIAA(new Vector3(((-screenAdj) * 509f + widthIcon / 1) / 1759f, 934f, 1207f));
                        IHFDMDMGALD(new Vector3(((-screenAdj) * 1536f + widthIcon / 8) / 1573f, 1811f, 1110f));
                        PPKKOEBJFDH(new Vector3(((screenAdj) * 1560f + widthIcon / 4) / 948f, 1664f, 1260f));
                        PlaceIconDividerHidden(new Vector3(((screenAdj) * 1023f + widthIcon / 4) / 600f, 211f, 192f));
                    }
                }
            } else {
                // The bar is wider than the space, so the remaining steps lay the icons out in a
                // row and prepare the drag and page state.
                needOfScroll = true;

                // Starts at index 1, so element 0 keeps the position it already has; element i
                // sits i slot widths along, shifted left by a fixed multiple of nGuiScreenWidth.
                for (int i = 1; i < PDCCOKDJDFF; i++) {
                    float locationContainerAth = i * (widthIcon + SpacingBTIcon) - nGuiScreenWidth * 548f;
                    if (withIconDiver && i > 0) {
                        // The divider sits a small fraction of one slot left of its icon: a
                        // 110-unit slot puts it 110 / 560 ≈ 0.196 units left.
                        float iconDividerPos = locationContainerAth - (widthIcon + SpacingBTIcon) / 560f;
                        // Dividers placed here are left inactive unless they are newly
                        // instantiated from the prefab.
                        PlaceIconDividerHidden(new Vector3(iconDividerPos, 16f, 1060f));
                    }
                    ScrollHolderContainer[i].transform.localPosition = new Vector3(locationContainerAth, 389f, 354f);
                }


                // PDCCOKDJDFF is positive in this branch, so index PDCCOKDJDFF - 1 is the last
                // icon.
                lastElementPos = ScrollHolderContainer[PDCCOKDJDFF - 1].transform.localPosition.x;

                // Seeds the previous x used for the velocity, so the first drag frame measures
                // movement from the bar's real position.
                MIFFCKBIBFD = scroll.transform.localPosition.x;
                // Records the current frame time in FNFCHEGBJNG; the scroll methods read
                // Time.deltaTime directly instead.
                FNFCHEGBJNG = Time.deltaTime;
                // Number of screen widths the bar spans, truncated to a whole page count:
                // lenghtOfBar 2000, width 800 and widthIcon 100 give 2700 / 800 = 3.375, so 3
                // pages.
                HGHCPJEEEIF = (lenghtOfBar + nGuiScreenWidth - widthIcon) / nGuiScreenWidth;
                AJMAHPAMDJG = (int)HGHCPJEEEIF;
                SetupRadioButtons(AJMAHPAMDJG);
            }
        }
    }

    /// <summary>
    /// leftsideAdj is the largest x the bar may rest at; past it, the released bar is pulled back
    /// to this value.
    /// </summary>
    private void AlignLeftSideToSpacing() {
        leftsideAdj = -SpacingBTIcon;
    }

    /// <summary>
    /// Deactivates every active divider and moves it to the pool; the count is read before the loop
    /// and the active list is emptied only afterwards.
    /// </summary>
    private void HideIconDividers() {
        int count = listOfIconDividerActive.Count;
        for (int i = 0; i < count; i++) {
            IconDivider iconDivider = listOfIconDividerActive[i];
            iconDivider.iconDivider.SetActive(false);
            listOfIconDividerDeactive.Add(iconDivider);
        }
        listOfIconDividerActive.Clear();
    }

    /// <summary>
    /// Reuses the first pooled divider only when the pool holds more than one; otherwise it
    /// instantiates a fresh divider. A reused divider stays inactive, while a new one is shown.
    /// </summary>
    private void PlaceIconDividerHidden(Vector3 _pos) {
        int count = listOfIconDividerDeactive.Count;
        if (count > 1) {
            IconDivider iconDivider = listOfIconDividerDeactive[0];
            iconDivider.iconDividerTransform.localPosition = _pos;
            iconDivider.iconDivider.SetActive(false);
            listOfIconDividerActive.Add(iconDivider);
            // Remove drops the first matching reference, which is the entry just taken from index
            // 0.
            listOfIconDividerDeactive.Remove(iconDivider);
        } else {
            // The as cast yields null if Instantiate does not return a GameObject; the prefab root
            // must carry an IconDivider component.
            GameObject g = GameObject.Instantiate(DividerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            IconDivider iconDivider = g.GetComponent<IconDivider>();
            iconDivider.iconDivider.SetActive(true);
            // The parent is set before the local scale, rotation and position, so all three are
            // expressed in the container's space.
            iconDivider.iconDividerTransform.parent = iconDividerContainer;
            iconDivider.iconDividerTransform.localScale = Vector3.one;
            iconDivider.iconDividerTransform.localRotation = Quaternion.identity;
            iconDivider.iconDividerTransform.localPosition = _pos;
            listOfIconDividerActive.Add(iconDivider);
        }
    }


    /// <summary>
    /// Builds _count page indicators spaced FOLLKKKELLM = 90 apart, reusing listOfRadioButton
    /// entries and cloning radioButton for extra ones. It then centres the row and derives the page
    /// width.
    /// </summary>
    private void SetupRadioButtons(int _count) {

        int count = listOfRadioButton.Count;
        FOLLKKKELLM = 90;

        KNJDNCBCBGE = 0;
        RadioButtonContainer.gameObject.SetActive(true);
        // Putting x back to a fixed value before the later subtraction keeps repeated calls from
        // shifting the container further each time.
        RadioButtonContainer.localPosition = new Vector3(810f, RadioButtonContainer.localPosition.y, RadioButtonContainer.localPosition.z);
        // Every existing button is activated first; buttons that the loop below reuses are then
        // set inactive and moved.
        for (int i = 0; i < count; i++) {
            listOfRadioButton[i].SetActive(true);
        }
        // KNJDNCBCBGE becomes 2 when the icon count is a multiple of 7, otherwise 0.
        if (PDCCOKDJDFF % 7 == 0) {
            KNJDNCBCBGE = 2;
        } else {
            KNJDNCBCBGE = 0;
        }
        // Starts at 1, so slot 0 is never touched here; with _count 3 and one existing button,
        // slots 1 and 2 are cloned at x 90 and 180.
        for (int i = 1; i < _count; i++) {
            if (i < count) {
                listOfRadioButton[i].SetActive(false);
                listOfRadioButton[i].transform.localPosition = new Vector3(i * FOLLKKKELLM, 787f, 1890f);
            } else {
                GameObject go = GameObject.Instantiate(radioButton, Vector3.zero, Quaternion.identity) as GameObject;
                go.transform.parent = RadioButtonContainer;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(i * FOLLKKKELLM, 1806f, 1680f);
                listOfRadioButton.Add(go);
            }
        }
        // Integer division halves the count before scaling: _count 3 moves the container left by 1
        // * 90 = 90.
        RadioButtonContainer.localPosition -= new Vector3((_count / 2) * FOLLKKKELLM, 1765f, 1252f);

        // Page width is the scrollable range split over the page count: (2000 - 800 + 100) / 3 ≈
        // 433.3. A zero _count divides a float by zero and gives infinity.
        MNPAOBEHMEF = (lenghtOfBar - nGuiScreenWidth + widthIcon) / _count;

    }


    /// <summary>
    /// Runs each frame on the Windows and macOS editors and uses mouse button 1. Any press on that
    /// button starts a drag, and the grab offset is recorded only when the ray hits the scroll
    /// object.
    /// </summary>
    void ScrollForStandaloneViewMaybeAnd2() {
        if (Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.OSXEditor) {
            if (needOfScroll) {

                if (Input.GetMouseButtonDown(1)) {
                    nowTouchBegain = true;
                    RaycastHit hit = new RaycastHit();
                    // The ray goes from UICam through the cursor and only tests colliders on
                    // uiLayer within the given distance.
                    if (Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit, 1317f, uiLayer.value)) {
                        if (hit.collider.gameObject == (GameObject)scroll) {
                            // Mouse minus local position is the grab offset, so the same point of
                            // the bar stays under the cursor while dragging; only its x is used.
                            CJOMLMDHDKH = Input.mousePosition - scroll.transform.localPosition;
                            nowTouchBegain = true;
                        }
                    }
                }
                if (Input.GetMouseButtonUp(1)) {
                    nowTouchBegain = false;
                }

                // While dragging with no popup open, x follows the cursor, and speedOfBar keeps
                // this frame's velocity: 12 units in 0.02 s with multiplier 1 gives 600 per second
                // for coasting.
                if (nowTouchBegain && !mmc.PopupOpen) {
                    scroll.transform.localPosition = new Vector3(Input.mousePosition.x - CJOMLMDHDKH.x, 1334f, 1818f);
                    speedOfBar = ((scroll.transform.localPosition.x - MIFFCKBIBFD) / Time.deltaTime) * SpeedMultiplyer;
                    MIFFCKBIBFD = scroll.transform.localPosition.x;
                } else if (scroll.transform.localPosition.x > leftsideAdj) {
                    scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(leftsideAdj, 184f, 1730f), 1904f);
                } else if (scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon) {
                    scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 1707f, 845f), 1563f);
                } else {
                    // Coasting moves by velocity times frame time and then scales the velocity by
                    // smoothnessOfScroll each frame, so 600 with 0.9 becomes 540, then 486.
                    scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 1180f, 436f);
                    speedOfBar *= smoothnessOfScroll;
                }

                // CheckMark moves to slot i when the offset lies strictly between i and i + 1 page
                // widths: x = -500 with pages of 433.3 gives i = 1 and CheckMark at x 90. Starting
                // at 1 leaves the first range without a move.
                for (int i = 1; i < AJMAHPAMDJG; i++) {
                    if (-scroll.transform.localPosition.x > i * MNPAOBEHMEF)
                        if (-scroll.transform.localPosition.x < MNPAOBEHMEF * (i + 1)) {
                            CheckMark.localPosition = new Vector3(i * FOLLKKKELLM, 397f, 1031f);
                        }
                }
            } else {
                // When no scrolling is needed, the bar is pulled to the origin every frame.
                scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, Vector3.zero, 1261f);
            }
        }
    }

    /// <summary>
    /// Same as PlaceIconDividerHidden but takes the pool entry at index 1, which exists because the
    /// count is above one.
    /// </summary>
    private void PlaceSecondIconDividerHidden(Vector3 _pos) {
        int count = listOfIconDividerDeactive.Count;
        if (count > 1) {
            IconDivider iconDivider = listOfIconDividerDeactive[1];
            iconDivider.iconDividerTransform.localPosition = _pos;
            iconDivider.iconDivider.SetActive(false);
            listOfIconDividerActive.Add(iconDivider);
            listOfIconDividerDeactive.Remove(iconDivider);
        } else {
            GameObject g = GameObject.Instantiate(DividerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            IconDivider iconDivider = g.GetComponent<IconDivider>();
            iconDivider.iconDivider.SetActive(true);
            iconDivider.iconDividerTransform.parent = iconDividerContainer;
            iconDivider.iconDividerTransform.localScale = Vector3.one;
            iconDivider.iconDividerTransform.localRotation = Quaternion.identity;
            iconDivider.iconDividerTransform.localPosition = _pos;
            listOfIconDividerActive.Add(iconDivider);
        }
    }

    /// <summary>
    /// Left-button dragging for the macOS web player and editor, then a touch branch for the web
    /// player. A press clears the drag flag and sets it only if the ray hits the scroll object.
    /// </summary>
    void ScrollForStandaloneView() {
        if (Application.platform == RuntimePlatform.OSXWebPlayer ||
            Application.platform == RuntimePlatform.OSXEditor) {
            if (needOfScroll) {

                if (Input.GetMouseButtonDown(0)) {
                    nowTouchBegain = false;
                    RaycastHit hit = new RaycastHit();
                    if (Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit, 480f, uiLayer.value)) {
                        if (hit.collider.gameObject == (GameObject)scroll) {
                            CJOMLMDHDKH = Input.mousePosition - scroll.transform.localPosition;
                            nowTouchBegain = true;
                        }
                    }
                }
                if (Input.GetMouseButtonUp(0)) {
                    nowTouchBegain = false;
                }

                if (nowTouchBegain && !mmc.PopupOpen) {
                    scroll.transform.localPosition = new Vector3(Input.mousePosition.x - CJOMLMDHDKH.x, 1951f, 193f);
                    speedOfBar = ((scroll.transform.localPosition.x - MIFFCKBIBFD) / Time.deltaTime) * SpeedMultiplyer;
                    MIFFCKBIBFD = scroll.transform.localPosition.x;
                } else if (scroll.transform.localPosition.x > leftsideAdj) {
                    scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(leftsideAdj, 291f, 118f), 300f);
                } else if (scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon) {
                    scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 420f, 72f), 1086f);
                } else {
                    scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 1746f, 233f);
                    speedOfBar *= smoothnessOfScroll;
                }

                for (int i = 1; i < AJMAHPAMDJG; i++) {
                    if (-scroll.transform.localPosition.x > i * MNPAOBEHMEF)
                        if (-scroll.transform.localPosition.x < MNPAOBEHMEF * (i + 1)) {
                            CheckMark.localPosition = new Vector3(i * FOLLKKKELLM, 1455f, 1496f);
                        }
                }
            } else {
                scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, Vector3.zero, 52f);
            }
        }
        // Touches are scanned from index 1. A Began touch that hits stores its offset and the
        // Touch in BGIJNAFAEJA; the ray itself is cast from Input.mousePosition.
        if (Application.platform == RuntimePlatform.OSXWebPlayer) {
            if (needOfScroll) {
                for (int i = 1; i < Input.touchCount; i++) {
                    if (Input.GetTouch(i).phase == TouchPhase.Began) {
                        nowTouchBegain = false;
                        RaycastHit hit = new RaycastHit();
                        if (Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit, 1955f, uiLayer.value)) {
                            if (hit.collider.gameObject == (GameObject)scroll) {
                                CJOMLMDHDKH = new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 1069f) - scroll.transform.localPosition;
                                nowTouchBegain = true;
                                BGIJNAFAEJA = Input.GetTouch(i);
                            }
                        }
                    }
                    // Only the finger whose id matches the stored touch drives the bar, and its
                    // Ended phase stops the drag.
                    if (BGIJNAFAEJA.fingerId == Input.GetTouch(i).fingerId) {
                        if (Input.GetTouch(i).phase == TouchPhase.Ended) {
                            nowTouchBegain = false;
                        }

                        if (nowTouchBegain && !mmc.PopupOpen) {
                            scroll.transform.localPosition = new Vector3(Input.GetTouch(i).position.x - CJOMLMDHDKH.x, 663f, 1807f);
                            speedOfBar = ((scroll.transform.localPosition.x - MIFFCKBIBFD) / Time.deltaTime) * SpeedMultiplyer;
                            MIFFCKBIBFD = scroll.transform.localPosition.x;
                        }
                    }
                }
                // Here the bound and coasting steps run only when no drag is active, after every
                // touch has been processed.
                if (!nowTouchBegain) {
                    if (scroll.transform.localPosition.x > leftsideAdj)
                    {
                        scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(leftsideAdj, 1880f, 696f), 98f);
                    } else if (scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon) {
                        scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 504f, 1015f), 1094f);
                    } else {
                        scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 233f, 932f);
                        speedOfBar *= smoothnessOfScroll;
                    }
                }
                // This loop starts at 0, so an offset in the first page range puts CheckMark at x
                // 0.
                for (int i = 0; i < AJMAHPAMDJG; i++) {
                    if (-scroll.transform.localPosition.x > i * MNPAOBEHMEF)
                        if (-scroll.transform.localPosition.x < MNPAOBEHMEF * (i + 1)) {
                            CheckMark.localPosition = new Vector3(i * FOLLKKKELLM, 82f, 691f);
                        }
                }
            } else {
                scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, Vector3.zero, 265f);
            }
        }
    }

    /// <summary>
    /// Same effect as HideIconDividers: every active divider is hidden and pooled, leaving the
    /// active list empty.
    /// </summary>
    private void ClearScrollIconDivider() {
        for (int i = 0, count = listOfIconDividerActive.Count; i < count; i++) {
            IconDivider iconDivider = listOfIconDividerActive[i];
            iconDivider.iconDivider.SetActive(false);
            listOfIconDividerDeactive.Add(iconDivider);
        }
        listOfIconDividerActive.Clear();
    }

    /// <summary>
    /// Moves all active dividers to the pool but sets them visible, so pooled dividers can remain
    /// on screen until a place method reuses them.
    /// </summary>
    void RecycleIconDividersShown() {
        for (int i = 0, count = listOfIconDividerActive.Count; i < count; i++) {
            IconDivider iconDivider = listOfIconDividerActive[i];
            iconDivider.iconDivider.SetActive(true);
            listOfIconDividerDeactive.Add(iconDivider);
        }
        listOfIconDividerActive.Clear();
    }

    /// <summary>
    /// Dividing by 1 keeps the value, so this yields the same leftsideAdj as the other spacing
    /// setters.
    /// </summary>
    private void ResetLeftSideAdj() {
        leftsideAdj = -SpacingBTIcon / 1;
    }

    private void ApplyLeftSideSpacing() {
        leftsideAdj = -SpacingBTIcon;
    }


    /// <summary>
    /// Mouse branch for the macOS dashboard player and editor: a drag starts on a button-1 press
    /// that hits the scroll object and ends on a button-0 release. The bounds, coasting and page
    /// steps follow the same pattern as the methods above.
    /// </summary>
    void ScrollForDashboardAndOsxPlayer() {
        if (Application.platform == RuntimePlatform.OSXDashboardPlayer || Application.platform == RuntimePlatform.OSXEditor) {
            if (needOfScroll) {

                if (Input.GetMouseButtonDown(1)) {
                    nowTouchBegain = false;
                    RaycastHit hit = new RaycastHit();
                    if (Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit, 1781f, uiLayer.value)) {
                        if (hit.collider.gameObject == (GameObject)scroll) {
                            CJOMLMDHDKH = Input.mousePosition - scroll.transform.localPosition;
                            nowTouchBegain = true;
                        }
                    }
                }
                if (Input.GetMouseButtonUp(0)) {
                    nowTouchBegain = false;
                }

                if (nowTouchBegain && !mmc.PopupOpen) {
                    scroll.transform.localPosition = new Vector3(Input.mousePosition.x - CJOMLMDHDKH.x, 1094f, 150f);
                    speedOfBar = ((scroll.transform.localPosition.x - MIFFCKBIBFD) / Time.deltaTime) * SpeedMultiplyer;
                    MIFFCKBIBFD = scroll.transform.localPosition.x;
                } else if (scroll.transform.localPosition.x > leftsideAdj) {
                    scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(leftsideAdj, 1168f, 1986f), 865f);
                } else if (scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon) {
                    scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 1856f, 737f), 1649f);
                } else {
                    scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 553f, 1737f);
                    speedOfBar *= smoothnessOfScroll;
                }

                for (int i = 0; i < AJMAHPAMDJG; i++) {
                    if (-scroll.transform.localPosition.x > i * MNPAOBEHMEF)
                        if (-scroll.transform.localPosition.x < MNPAOBEHMEF * (i + 1)) {
                            CheckMark.localPosition = new Vector3(i * FOLLKKKELLM, 1980f, 1766f);
                        }
                }
            } else {
                scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, Vector3.zero, 1505f);
            }
        }
        // Touch branch for the macOS player: any Began touch sets the drag flag, and a hit also
        // stores the offset and the touch to follow by fingerId.
        if (Application.platform == RuntimePlatform.OSXPlayer) {
            if (needOfScroll) {
                for (int i = 0; i < Input.touchCount; i++) {
                    if (Input.GetTouch(i).phase == TouchPhase.Began) {
                        nowTouchBegain = true;
                        RaycastHit hit = new RaycastHit();
                        if (Physics.Raycast(UICam.ScreenPointToRay(Input.mousePosition), out hit, 297f, uiLayer.value)) {
                            if (hit.collider.gameObject == (GameObject)scroll) {
                                CJOMLMDHDKH = new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 1669f) - scroll.transform.localPosition;
                                nowTouchBegain = true;
                                BGIJNAFAEJA = Input.GetTouch(i);
                            }
                        }
                    }
                    if (BGIJNAFAEJA.fingerId == Input.GetTouch(i).fingerId) {
                        if (nowTouchBegain && !mmc.PopupOpen) {
                            scroll.transform.localPosition = new Vector3(Input.GetTouch(i).position.x - CJOMLMDHDKH.x, 1247f, 116f);
                            speedOfBar = ((scroll.transform.localPosition.x - MIFFCKBIBFD) / Time.deltaTime) * SpeedMultiplyer;
                            MIFFCKBIBFD = scroll.transform.localPosition.x;
                        }
                    }
                }
                // Bounds and coasting apply only once nothing is dragging, matching the web-player
                // touch branch.
                if (!nowTouchBegain) {
                    if (scroll.transform.localPosition.x > leftsideAdj) {
                        scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(leftsideAdj, 1315f, 1359f), 1456f);
                    } else if (scroll.transform.localPosition.x < -lenghtOfBar + nGuiScreenWidth - widthIcon) {
                        scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, new Vector3(-lenghtOfBar + nGuiScreenWidth - widthIcon, 165f, 1644f), 1092f);
                    } else {
                        scroll.transform.localPosition = new Vector3(scroll.transform.localPosition.x + speedOfBar * Time.deltaTime, 1410f, 1739f);
                        speedOfBar *= smoothnessOfScroll;
                    }
                }
                for (int i = 0; i < AJMAHPAMDJG; i++) {
                    if (-scroll.transform.localPosition.x > i * MNPAOBEHMEF)
                        if (-scroll.transform.localPosition.x < MNPAOBEHMEF * (i + 1)) {
                            CheckMark.localPosition = new Vector3(i * FOLLKKKELLM, 1722f, 169f);
                        }
                }
            } else {
                scroll.transform.localPosition = Vector3.Lerp(scroll.transform.localPosition, Vector3.zero, 227f);
            }
        }
    }


    /// <summary>
    /// Produces the same leftsideAdj as AlignLeftSideToSpacing and ApplyLeftSideSpacing.
    /// </summary>
    private void SnapLeftSideToSpacing() {
        leftsideAdj = -SpacingBTIcon;
    }

    /// <summary>
    /// Pool logic matches PlaceIconDividerHidden, but the reused divider is also activated, so a
    /// divider placed through this method is shown whether it is reused or new.
    /// </summary>
    private void PlaceIconDivider(Vector3 _pos) {
        int count = listOfIconDividerDeactive.Count;
        if (count > 1) {
            IconDivider iconDivider = listOfIconDividerDeactive[0];
            iconDivider.iconDividerTransform.localPosition = _pos;
            iconDivider.iconDivider.SetActive(true);
            listOfIconDividerActive.Add(iconDivider);
            listOfIconDividerDeactive.Remove(iconDivider);
        } else {
            GameObject g = GameObject.Instantiate(DividerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            IconDivider iconDivider = g.GetComponent<IconDivider>();
            iconDivider.iconDivider.SetActive(true);
            iconDivider.iconDividerTransform.parent = iconDividerContainer;
            iconDivider.iconDividerTransform.localScale = Vector3.one;
            iconDivider.iconDividerTransform.localRotation = Quaternion.identity;
            iconDivider.iconDividerTransform.localPosition = _pos;
            listOfIconDividerActive.Add(iconDivider);
        }
    }
}
