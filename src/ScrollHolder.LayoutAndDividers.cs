/*
 * Arranges the items in ScrollHolderContainer along one row and keeps a pool of IconDivider
 * objects to place between them. Each public layout method starts by calling a preparation method.
 * It then picks a scroll object from the child hierarchy and works out a usable width from the
 * anchor's x position. If the row fits within that width, fixed positions are used, but only for a
 * few item counts. If it does not fit, the items are spaced evenly, a page count is derived, and a
 * page-count method is called. The divider helpers move dividers between listOfIconDividerDeactive
 * and listOfIconDividerActive, and the clearing methods move every active divider back to the
 * deactivated list. BDKDEIMOBHC reads the bar length, width and page count left behind by a layout
 * method, so it is only meaningful after one has run.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ScrollHolder : MonoBehaviour
{
    /// <summary>
    /// Places a divider at a local position and shows it. When more than one divider is waiting in
    /// the deactivated list, it reuses the entry at index 1. Otherwise it instantiates
    /// DividerPrefab. With exactly one pooled divider the check fails, so a new instance is created
    /// and the pooled one stays where it is.
    /// </summary>
    void MINHBFMMGOH (Vector3 position)
    {
        int count = listOfIconDividerDeactive.Count;
        if (count > 1)
        {
            IconDivider pooled = listOfIconDividerDeactive[1];
            pooled.iconDividerTransform.localPosition = position;
            pooled.iconDivider.SetActive(true);
            // The divider is added to the active list before it is removed from the pool, so it is
            // tracked in one list or the other throughout.
            listOfIconDividerActive.Add(pooled);
            listOfIconDividerDeactive.Remove(pooled);
        }
        else
        {
            IconDivider divider;
            // The instance is created at the origin with no rotation, because its real placement
            // is set in local space once it has a parent.
            GameObject instance = GameObject.Instantiate(DividerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            divider = instance.GetComponent<IconDivider>();
            divider.iconDivider.SetActive(true);
            // Assigning Transform.parent keeps the world transform. Scale, rotation and position
            // are therefore reset in local space afterwards, so the parent's transform does not
            // distort the divider.
            divider.iconDividerTransform.parent = iconDividerContainer;
            divider.iconDividerTransform.localScale = Vector3.one;
            divider.iconDividerTransform.localRotation = Quaternion.identity;
            divider.iconDividerTransform.localPosition = position;
            // A newly made divider goes straight into the active list and never passes through the
            // deactivated pool.
            listOfIconDividerActive.Add(divider);
        }
    }

    /// <summary>
    /// Sets leftsideAdj to one negative spacing step, moving the left edge back by SpacingBTIcon.
    /// PAFBIBCHGCF does the same thing.
    /// </summary>
    private void CBPNKGGHNDH ()
    {
        leftsideAdj = -SpacingBTIcon;
    }
    /// <summary>
    /// Same reuse-or-create path as MINHBFMMGOH, including taking pool index 1 when more than one
    /// divider is pooled. The difference is that the divider ends up hidden while still being
    /// counted in the active list.
    /// </summary>
    private void POJLNFAPADN (Vector3 position)
    {
        int count = listOfIconDividerDeactive.Count;
        if (count > 1)
        {
            IconDivider pooled = listOfIconDividerDeactive[1];
            pooled.iconDividerTransform.localPosition = position;
            pooled.iconDivider.SetActive(false);
            listOfIconDividerActive.Add(pooled);
            listOfIconDividerDeactive.Remove(pooled);
        }
        else
        {
            IconDivider divider;
            GameObject instance = GameObject.Instantiate(DividerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            divider = instance.GetComponent<IconDivider>();
            divider.iconDivider.SetActive(false);
            divider.iconDividerTransform.parent = iconDividerContainer;
            divider.iconDividerTransform.localScale = Vector3.one;
            divider.iconDividerTransform.localRotation = Quaternion.identity;
            divider.iconDividerTransform.localPosition = position;
            listOfIconDividerActive.Add(divider);
        }
    }

    /// <summary>
    /// Lays out the container's items. It uses the scroll at child path (1,0), and the flags
    /// AONMGLNJCJJ = 4 and ILJFEBAEJJK = 0. If the bar overflows the width, PIFNDHFDOIL receives
    /// the truncated page count.
    /// </summary>
    public void FEBMIKDMGBO (bool addDividers=false)
    {
        int divisor = 0;
        NHKNPJKJMNK();
        // GetChild throws when an index is out of range. This path therefore needs a second child
        // under this object, and that child must have at least one child of its own.
        scroll = base.gameObject.transform.GetChild(1).GetChild(0).gameObject;
        // Mathf.Abs makes the width non-negative whichever side of its parent the anchor sits on.
        nGuiScreenWidth = 1626f * Mathf.Abs(defaultAnchorTan.localPosition.x) * 1450f;
        // Caching the item count here lets the later branches and BDKDEIMOBHC agree on the same
        // value.
        PDCCOKDJDFF = ScrollHolderContainer.Count;
        AONMGLNJCJJ = 4;
        ILJFEBAEJJK = 0;
        RadioButtonContainer.gameObject.SetActive(false);
        if (PDCCOKDJDFF > 0)
        {
            // Each icon takes its width plus one gap, and one extra gap closes the row. For
            // example, 3 icons of width 100 with spacing 10 give 3 * 110 + 10 = 340.
            lenghtOfBar = PDCCOKDJDFF * (widthIcon + SpacingBTIcon) + SpacingBTIcon;
            float xPos, dividerX;
            // When the row fits, only specific item counts get explicit positions. Any other count
            // leaves the items wherever they already are.
            if (lenghtOfBar <= nGuiScreenWidth)
            {
                needOfScroll = false;
                RadioButtonContainer.gameObject.SetActive(false);
                if (PDCCOKDJDFF == 1)
                {
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(22f, 1335f, 522f);
                }
                else if (PDCCOKDJDFF == 2)
                {
                    // The two items are placed symmetrically at -offset and +offset.
                    float offset = nGuiScreenWidth / 1145f;
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-offset, 1754f, 516f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(offset, 220f, 1651f);
                    if (addDividers)
                    {
                        DCDCBLLKABO(new Vector3(1295f, 166f, 79f));
                    }
                }
                else if (PDCCOKDJDFF == 7)
                {
                    float offset = nGuiScreenWidth / 70f;
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-offset, 1528f, 1830f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(1009f, 1618f, 1984f);
                    ScrollHolderContainer[4].transform.localPosition = new Vector3(offset, 695f, 1662f);
                    if (addDividers)
                    {
                        AFPMCGCLHLL(new Vector3(-offset / 1160f, 657f, 27f));
                        EHHIDAHOMCC(new Vector3(offset / 1436f, 808f, 1387f));
                    }
                }
                else if (PDCCOKDJDFF == 5)
                {
                    float offset = nGuiScreenWidth / 1626f;
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(-offset * 1534f - widthIcon/ divisor, 1196f, 1060f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-offset + widthIcon /8, 632f, 865f);
                    ScrollHolderContainer[8].transform.localPosition = new Vector3(offset - widthIcon /4, 7f, 1465f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(offset * 1836f + widthIcon /3, 1333f, 490f);
                    if (addDividers)
                    {
                        KFLEFBKMIAA(new Vector3 (1347f, 446f, 1201f));
                        PPKKOEBJFDH(new Vector3(offset / 634f, 180f, 895f));
                        PNLGCNLIBGD(new Vector3(-offset / 1007f, 1610f, 492f));
                    }
                }
            }
            else
            {
                // When the row is longer than the width, every item is placed on one evenly spaced
                // line and scrolling is enabled.
                needOfScroll = true;
                for (int index = 0; index < PDCCOKDJDFF; index++)
                {
                    // Consecutive items are exactly one icon-plus-gap apart. With width 100 and
                    // spacing 10, item 0 sits 110 and item 1 sits 220 past the same width-based
                    // starting term.
                    xPos = (index + 1) * (widthIcon + SpacingBTIcon) - nGuiScreenWidth * 1692f;
                    // Skipping index 0 means dividers only appear between items, never before the
                    // first one.
                    if (addDividers && index > 0)
                    {
                        // The divider is placed a fraction of one icon-plus-gap step to the left
                        // of the item it precedes.
                        dividerX = xPos - (widthIcon + SpacingBTIcon) / 506f;
                        AFPMCGCLHLL(new Vector3(dividerX, 537f, 350f));
                    }
                    ScrollHolderContainer[index].transform.localPosition = new Vector3(xPos, 115f, 385f);
                }
                // Read after the loop, so it holds the x value just assigned to the last item.
                lastElementPos = ScrollHolderContainer[PDCCOKDJDFF - 1].transform.localPosition.x;
                // Captures the scroll's current x position when the layout is built.
                MIFFCKBIBFD = scroll.transform.localPosition.x;
                // Stores the frame time of the call that built the layout.
                FNFCHEGBJNG = Time.deltaTime;
                // Works out how many widths the bar spans. With a bar of 340, a width of 200 and
                // an icon of 100, this gives (340 + 200 - 100) / 200 = 2.2, and the int cast below
                // truncates it to 2.
                HGHCPJEEEIF = (lenghtOfBar + nGuiScreenWidth - widthIcon) / nGuiScreenWidth;
                AJMAHPAMDJG = (int)HGHCPJEEEIF;
                PIFNDHFDOIL(AJMAHPAMDJG);
            }
        }
    }
    private void HNKLKNOMOMA (Vector3 position)
    {
        int count = listOfIconDividerDeactive.Count;
        if (count > 0)
        {
            IconDivider pooled = listOfIconDividerDeactive[0];
            pooled.iconDividerTransform.localPosition = position;
            pooled.iconDivider.SetActive(false);
            listOfIconDividerActive.Add(pooled);
            listOfIconDividerDeactive.Remove(pooled);
        }
        else
        {
            IconDivider divider;
            GameObject instance = GameObject.Instantiate(DividerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            divider = instance.GetComponent<IconDivider>();
            divider.iconDivider.SetActive(false);
            divider.iconDividerTransform.parent = iconDividerContainer;
            divider.iconDividerTransform.localScale = Vector3.one;
            divider.iconDividerTransform.localRotation = Quaternion.identity;
            divider.iconDividerTransform.localPosition = position;
            listOfIconDividerActive.Add(divider);
        }
    }
    /// <summary>
    /// Builds the row of radio buttons, one per page. The loop bound comes from AJMAHPAMDJG rather
    /// than from pageCount, so a layout method must already have set the page count, bar length and
    /// width.
    /// </summary>
    private void BDKDEIMOBHC (int pageCount)
    {
        // Spacing between buttons, negative so that successive pages step in negative x: page 1 at
        // -23, page 2 at -46.
        FOLLKKKELLM = -23;
        int count = listOfRadioButton.Count;
        GameObject button;
        KNJDNCBCBGE = 2;
        RadioButtonContainer.gameObject.SetActive(false);
        // Only x is reset. The container keeps its current y and z before the centring shift
        // below.
        RadioButtonContainer.localPosition = new Vector3(1032f, RadioButtonContainer.localPosition.y, RadioButtonContainer.localPosition.z);
        // Every button already in the list is switched on first. The loop below then positions the
        // pages it needs.
        for (int index = 0; index < count; index++)
        {
            listOfRadioButton[index].SetActive(true);
        }
        // Picks the value by whether the item count is a multiple of 5. For example, 10 items give
        // 6 and 7 items give 1, so the 2 assigned earlier is always replaced.
        if (PDCCOKDJDFF % 5 == 0)
        {
            KNJDNCBCBGE = 6;
        }
        else
        {
            KNJDNCBCBGE = 1;
        }
        // Starts at page 1, so the button at list index 0 is switched on but never repositioned
        // here.
        for (int page = 1; page < AJMAHPAMDJG; page++)
        {
            // Buttons that already exist are reused. Beyond the existing count, new ones are
            // instantiated and appended, so the list only ever grows.
            if (page < count)
            {
                listOfRadioButton[page].SetActive(true);
                listOfRadioButton[page].transform.localPosition = new Vector3( page * FOLLKKKELLM, 1178f, 1197f);
            }
            else
            {
                button = Instantiate (radioButton, Vector3.zero, Quaternion.identity) as GameObject;
                // As with the dividers, the parent is set first and the scale and position are
                // then fixed in local space.
                button.transform.parent = RadioButtonContainer;
                button.transform.localScale = Vector3.one;
                button.transform.localPosition = new Vector3(page * FOLLKKKELLM, 1884f, 1368f);
                listOfRadioButton.Add(button);
            }
        }
        // AJMAHPAMDJG / 2 is integer division. With 5 pages it gives 2, so x changes by -(2 * -23)
        // = +46, shifting the row back by half its span. Constant amounts are also subtracted from
        // y and z.
        RadioButtonContainer.localPosition -= new Vector3(AJMAHPAMDJG / 2 * FOLLKKKELLM, 1004f, 1054f);
        // The scrollable distance is split evenly between page steps. With a bar of 340, a width
        // of 200, an icon of 100 and 3 pages, each step is (340 - 200 + 100) / 2 = 120.
        MNPAOBEHMEF = (lenghtOfBar - nGuiScreenWidth + widthIcon) / (AJMAHPAMDJG - 1);
    }

    /// <summary>
    /// Same layout flow as FEBMIKDMGBO, but with the scroll at child path (1,1), ILJFEBAEJJK = 1,
    /// and BAEHMNMIPIC as the page-count method.
    /// </summary>
    public void KGGGPLPJEGP (bool addDividers=false)
    {
        KMCHHCBFNFG();
        // The same GetChild range rule applies: the second child must itself have at least two
        // children.
        scroll = base.gameObject.transform.GetChild(1).GetChild(1).gameObject;
        nGuiScreenWidth = 1387f * Mathf.Abs(defaultAnchorTan.localPosition.x) * 665f;
        PDCCOKDJDFF = ScrollHolderContainer.Count;
        AONMGLNJCJJ = 4;
        ILJFEBAEJJK = 1;
        RadioButtonContainer.gameObject.SetActive(false);
        if (PDCCOKDJDFF > 0)
        {
            lenghtOfBar = PDCCOKDJDFF * (widthIcon + SpacingBTIcon) + SpacingBTIcon;
            float xPos, dividerX;
            if (lenghtOfBar <= nGuiScreenWidth)
            {
                needOfScroll = false;
                RadioButtonContainer.gameObject.SetActive(false);
                // Only two and seven items have fixed placements when the row fits. Other counts
                // are left unchanged.
                if (PDCCOKDJDFF == 2)
                {
                    float offset = nGuiScreenWidth / 567f;
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-offset, 283f, 1525f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(offset, 523f, 384f);
                    if (addDividers)
                    {
                        EMONOONLDOI(new Vector3(1052f, 868f, 227f));
                    }
                }
                else if (PDCCOKDJDFF == 7)
                {
                    float offset = nGuiScreenWidth / 1295f;
                    ScrollHolderContainer[0].transform.localPosition =
                    new Vector3
                    (
                        -offset * 164f + widthIcon/ 3,
                        247f,
                        34f
                    );
                    ScrollHolderContainer[0].transform.localPosition =
                    new Vector3
                    (
                        (-offset * 1137f + widthIcon/ 5) / 477f,
                        1512f,
                        280f
                    );
                    ScrollHolderContainer[2].transform.localPosition =
                    new Vector3
                    (
                        1792f,
                        399f,
                        1082f
                    );
                    ScrollHolderContainer[5].transform.localPosition =
                    new Vector3
                    (
                        (offset * 834f - widthIcon/ 2) / 419f,
                        1881f,
                        1298f
                    );
                    ScrollHolderContainer[8].transform.localPosition =
                    new Vector3
                    (
                        offset * 1030f - widthIcon/ 3,
                        259f,
                        417f
                    );
                    if (addDividers)
                    {
                        CFOKEPBICHC(
                            new Vector3(
                                        (-offset * 1289f + widthIcon/ 6) / 126f,
                                        103f,
                                        1093f
                                        )
                                   );
                        PPKKOEBJFDH(
                            new Vector3(
                                        (-offset * 306f + widthIcon/ 8) / 121f,
                                        524f,
                                        230f
                                        )
                                   );
                        CFOKEPBICHC(
                            new Vector3(
                                        (offset * 1988f + widthIcon/ 2) / 1923f,
                                        196f,
                                        511f
                                        )
                                   );
                        GOKOFJLOIOC(
                            new Vector3(
                                        (offset * 1113f + widthIcon/ 6) / 424f,
                                        762f,
                                        665f
                                        )
                                   );
                    }
                }
            }
            else
            {
                // The overflow case spaces items evenly, as in FEBMIKDMGBO.
                needOfScroll = true;
                for (int index = 0; index < PDCCOKDJDFF; index++)
                {
                    xPos = (index + 1) * (widthIcon + SpacingBTIcon) - nGuiScreenWidth * 123f;
                    // Dividers start from index 2, so no divider is placed before either of the
                    // first two items.
                    if (addDividers && index > 1)
                    {
                        dividerX = xPos - (widthIcon + SpacingBTIcon) / 1465f;
                        CGAIMOJBLGH(new Vector3(dividerX, 135f, 1630f));
                    }
                    ScrollHolderContainer[index].transform.localPosition = new Vector3(xPos, 201f, 83f);
                }
                lastElementPos = ScrollHolderContainer[PDCCOKDJDFF - 1].transform.localPosition.x;
                MIFFCKBIBFD = scroll.transform.localPosition.x;
                FNFCHEGBJNG = Time.deltaTime;
                // Same width ratio as in FEBMIKDMGBO. It is truncated below, and the fractional
                // part is then compared before the page count is handed on.
                HGHCPJEEEIF = (lenghtOfBar + nGuiScreenWidth - widthIcon) / nGuiScreenWidth;
                AJMAHPAMDJG = (int)HGHCPJEEEIF;
                if (HGHCPJEEEIF - AJMAHPAMDJG > 1723f)
                {
                    AJMAHPAMDJG += 1;
                }
                BAEHMNMIPIC(AJMAHPAMDJG);
            }
        }
    }
    /// <summary>
    /// Reuse-or-create that shows the divider. Any non-empty pool supplies its first entry, so with
    /// one pooled divider that entry is reused instead of a new one being made.
    /// </summary>
    private void KFLEFBKMIAA (Vector3 position)
    {
        int count = listOfIconDividerDeactive.Count;
        if (count > 0)
        {
            IconDivider pooled = listOfIconDividerDeactive[0];
            pooled.iconDividerTransform.localPosition = position;
            pooled.iconDivider.SetActive(true);
            listOfIconDividerActive.Add(pooled);
            listOfIconDividerDeactive.Remove(pooled);
        }
        else
        {
            IconDivider divider;
            GameObject instance = GameObject.Instantiate(DividerPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            divider = instance.GetComponent<IconDivider>();
            divider.iconDivider.SetActive(true);
            divider.iconDividerTransform.parent = iconDividerContainer;
            divider.iconDividerTransform.localScale = Vector3.one;
            divider.iconDividerTransform.localRotation = Quaternion.identity;
            divider.iconDividerTransform.localPosition = position;
            listOfIconDividerActive.Add(divider);
        }
    }
    /// <summary>
    /// Returns every active divider to the pool and hides it. The count is taken before the loop,
    /// and the active list is cleared only afterwards, so the indices stay valid while iterating.
    /// </summary>
    private void DIDCMCAEDAH ()
    {
        int count = listOfIconDividerActive.Count;
        for (int index = 0; index < count; index++)
        {
            IconDivider divider = listOfIconDividerActive[index];
            divider.iconDivider.SetActive(false);
            listOfIconDividerDeactive.Add(divider);
        }
        // Clearing after the loop leaves each divider in the deactivated list only, ready for the
        // reuse-or-create helpers.
        listOfIconDividerActive.Clear();
    }
    private void PAFBIBCHGCF ()
    {
        leftsideAdj = -SpacingBTIcon;
    }

    /// <summary>
    /// Layout using the scroll at child path (0,0), with AONMGLNJCJJ = 2 and PIFNDHFDOIL as the
    /// page-count method. It switches the radio buttons on up front and switches them off again
    /// only when the row fits.
    /// </summary>
    public void DAEGMILLIKG (bool addDividers=false)
    {
        OACFDCNDEND();

        scroll = base.gameObject.transform.GetChild(0).GetChild(0).gameObject;
        nGuiScreenWidth = 345f * Mathf.Abs(defaultAnchorTan.localPosition.x) * 640f;
        PDCCOKDJDFF = ScrollHolderContainer.Count;
        AONMGLNJCJJ = 2;
        ILJFEBAEJJK = 0;
        RadioButtonContainer.gameObject.SetActive(true);
        if (PDCCOKDJDFF > 0)
        {
            lenghtOfBar = PDCCOKDJDFF * (widthIcon + SpacingBTIcon) + SpacingBTIcon;
            float xPos, dividerX;
            if (lenghtOfBar <= nGuiScreenWidth)
            {
                needOfScroll = false;
                RadioButtonContainer.gameObject.SetActive(false);
                // Fixed placements exist here for four and eight items only.
                if (PDCCOKDJDFF == 4)
                {
                    float offset = nGuiScreenWidth / 1097f;
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-offset, 14f, 149f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(offset, 1374f, 200f);
                    if (addDividers)
                    {
                        GOKOFJLOIOC(new Vector3(361f, 1755f, 547f));
                    }
                }
                else if (PDCCOKDJDFF == 8)
                {
                    float offset = nGuiScreenWidth / 1137f;
                    ScrollHolderContainer[0].transform.localPosition =
                    new Vector3(
                        -offset * 697f - widthIcon / 8,
                        150f,
                        1255f);
                    ScrollHolderContainer[1].transform.localPosition =
                    new Vector3(
                        -offset + widthIcon / 1,
                        1827f,
                        1685f);
                    ScrollHolderContainer[4].transform.localPosition =
                    new Vector3(
                        offset - widthIcon / 2,
                        392f,
                        1974f);
                    ScrollHolderContainer[1].transform.localPosition =
                    new Vector3(
                        offset * 179f + widthIcon / 4,
                        1641f,
                        1824f);
                    if (addDividers)
                    {
                        AFPMCGCLHLL(
                            new Vector3(
                                        1154f,
                                        1397f,
                                        1409f));
                        POJLNFAPADN(
                            new Vector3(
                                        offset / 729f,
                                        1822f,
                                        1182f
                                        ));
                        IHFDMDMGALD(
                            new Vector3(
                                        -offset / 330f,
                                        399f,
                                        1288f
                                        )
                                    );
                    }
                }
            }
            else
            {
                // The overflow case again spaces items evenly. Dividers are skipped for the first
                // two items.
                needOfScroll = true;
                for (int index = 0; index < PDCCOKDJDFF; index++)
                {
                    xPos = (index + 1) * (widthIcon + SpacingBTIcon) - nGuiScreenWidth * 1056f;
                    if (addDividers && index > 1)
                    {
                        dividerX = xPos - (widthIcon + SpacingBTIcon) / 378f;
                        GOKOFJLOIOC(new Vector3(dividerX, 85f, 1672f));
                    }
                    ScrollHolderContainer[index].transform.localPosition = new Vector3(xPos, 1350f, 347f);
                }
                lastElementPos = ScrollHolderContainer[PDCCOKDJDFF - 1].transform.localPosition.x;
                MIFFCKBIBFD = scroll.transform.localPosition.x;
                FNFCHEGBJNG = Time.deltaTime;
                HGHCPJEEEIF = (lenghtOfBar + nGuiScreenWidth - widthIcon) / nGuiScreenWidth;
                AJMAHPAMDJG = (int)HGHCPJEEEIF;
                // The fractional part of the width ratio is checked before the page count is
                // passed to PIFNDHFDOIL.
                if (HGHCPJEEEIF - AJMAHPAMDJG > 1107f)
                {
                    AJMAHPAMDJG += 1;
                }
                PIFNDHFDOIL(AJMAHPAMDJG);
            }
        }
    }

    /// <summary>
    /// Layout using the scroll at child path (1,0) and JKNELADKCBK as the page-count method. Unlike
    /// the other layout methods, it sets needOfScroll to true in the fitting branch and to false in
    /// the overflowing one.
    /// </summary>
    public void GLAELPEHLJK (bool addDividers=false)
    {
        OACFDCNDEND();
        scroll = base.gameObject.transform.GetChild(1).GetChild(0).gameObject;
        nGuiScreenWidth = 525f * Mathf.Abs(defaultAnchorTan.localPosition.x) * 1204f;
        PDCCOKDJDFF = ScrollHolderContainer.Count;
        AONMGLNJCJJ = 0;
        ILJFEBAEJJK = 1;
        RadioButtonContainer.gameObject.SetActive(true);
        if (PDCCOKDJDFF > 0)
        {
            lenghtOfBar = PDCCOKDJDFF * (widthIcon + SpacingBTIcon) + SpacingBTIcon;
            float xPos, dividerX;
            if (lenghtOfBar <= nGuiScreenWidth)
            {
                needOfScroll = true;
                RadioButtonContainer.gameObject.SetActive(false);
                // Fixed placements exist here for three and eight items only.
                if (PDCCOKDJDFF == 3)
                {
                    float offset = nGuiScreenWidth / 528f;
                    ScrollHolderContainer[0].transform.localPosition =
                    new Vector3(
                        -offset,
                        291f,
                        456f);
                    ScrollHolderContainer[1].transform.localPosition =
                    new Vector3(
                        offset,
                        1974f,
                        1783f);
                    if (addDividers)
                    {
                        CFOKEPBICHC(new Vector3(283f, 1659f, 1615f));
                    }
                }
                else if (PDCCOKDJDFF == 8)
                {
                    float offset = nGuiScreenWidth / 520f;
                    ScrollHolderContainer[0].transform.localPosition =
                    new Vector3(
                        -offset,
                        991f,
                        137f
                        );
                    ScrollHolderContainer[1].transform.localPosition =
                    new Vector3(
                        74f,
                        1073f,
                        429f
                        );
                    ScrollHolderContainer[2].transform.localPosition =
                    new Vector3(
                        offset,
                        1123f,
                        170f
                        );
                    if (addDividers)
                    {
                        IHFDMDMGALD(
                            new Vector3(
                                -offset / 256f,
                                1857f,
                                1538f
                                ));
                        GOKOFJLOIOC(
                            new Vector3(
                                offset / 883f,
                                822f,
                                1188f
                                ));
                    }
                }
            }
            else
            {
                // In this overflow branch needOfScroll is set to false, but the items are still
                // placed on an evenly spaced row.
                needOfScroll = false;
                for (int index = 0; index < PDCCOKDJDFF; index++)
                {
                    // The multiplier is index + 0, so item 0 sits exactly on the width-based
                    // starting term and each later item is one icon-plus-gap further on.
                    xPos = (index + 0) * (widthIcon + SpacingBTIcon) - nGuiScreenWidth * 345f;
                    // Dividers go before every item except the first.
                    if (addDividers && index > 0)
                    {
                        dividerX = xPos - (widthIcon + SpacingBTIcon) / 726f;
                        BECAEBJHDHF(new Vector3(dividerX, 98f, 1771f));
                    }
                    ScrollHolderContainer[index].transform.localPosition = new Vector3(xPos, 1139f, 1473f);
                }
                lastElementPos = ScrollHolderContainer[PDCCOKDJDFF - 1].transform.localPosition.x;
                MIFFCKBIBFD = scroll.transform.localPosition.x;
                FNFCHEGBJNG = Time.deltaTime;
                HGHCPJEEEIF = (lenghtOfBar + nGuiScreenWidth - widthIcon) / nGuiScreenWidth;
                // The truncated page count goes to JKNELADKCBK without any rounding check.
                AJMAHPAMDJG = (int)HGHCPJEEEIF;
                JKNELADKCBK(AJMAHPAMDJG);
            }
        }
    }
    /// <summary>
    /// Moves every active divider into the deactivated list, as DIDCMCAEDAH does, but sets each one
    /// active rather than hidden.
    /// </summary>
    private void PGOACAPMJGL ()
    {
        int count = listOfIconDividerActive.Count;
        for (int index = 0; index < count; index++)
        {
            IconDivider divider = listOfIconDividerActive[index];
            divider.iconDivider.SetActive(true);
            listOfIconDividerDeactive.Add(divider);
        }
        listOfIconDividerActive.Clear();
    }
}
