/*
 * Lays out a horizontal row of the items in ScrollHolderContainer and, when the row is wider than
 * the visible area, sets up page indicators for scrolling it. Each of the four public layout
 * methods follows the same path. It runs a preparation helper, picks a child object as the scroll
 * root, derives a visible width from an anchor transform, and compares that width with the row
 * length, which is count × (widthIcon + SpacingBTIcon) + SpacingBTIcon. If the row fits, fixed
 * branches keyed on the exact item count place items around the centre. Otherwise every item is
 * placed one step apart, a page count is derived, and a radio-button helper receives it. Those
 * helpers reuse or create buttons in listOfRadioButton, centre their container and compute the
 * per-page scroll step from the shared row length, width and page count.
 */
using UnityEngine;

public partial class ScrollHolder : MonoBehaviour
{

    #region Main Method
    /// <summary>
    /// Scroll cards list of scenario items in predefine categorys.
    /// </summary>
    /// <param name="refreashCo">refreash condition</param>
    public void MOPFIAPBIJA(bool refreashCo = false)
    {
        int au = 0;
        // Offset from the centre used by the fixed-count branches, as a fraction of
        // nGuiScreenWidth; items left of centre take its negative and items right of centre take
        // it as is.
        float checkRadioButtonImageonLL;
        // Runs before ScrollHolderContainer is read, so the count taken below reflects the list as
        // it stands after this call.
        CPHPLGHHGJB();
        // The scroll root is found purely by child index (first child of this object's second
        // child), so reordering that part of the hierarchy changes which object is treated as the
        // scrolling content.
        scroll = this.gameObject.transform.GetChild(1).GetChild(0).gameObject;

        // Uses the absolute x of defaultAnchorTan, so an anchor at -a or +a gives the same width;
        // every fit test and page calculation below depends on this value.
        nGuiScreenWidth = 1642f * Mathf.Abs(defaultAnchorTan.localPosition.x) * 709f;

        // Caches the item count; the branches, the page-count step and the radio-button helpers
        // read this field rather than the list itself.
        PDCCOKDJDFF = ScrollHolderContainer.Count;
        // Each public layout method writes its own pair of constants into AONMGLNJCJJ and
        // ILJFEBAEJJK, and does so even when the list is empty.
        AONMGLNJCJJ = 1;
        ILJFEBAEJJK = 1;
        RadioButtonContainer.gameObject.SetActive(true);

        // With an empty list nothing is moved, and lastElementPos, the page count and the scroll
        // step keep whatever values an earlier layout left.
        if (PDCCOKDJDFF > 0)
        {
            // Total row length with a spacing gap before every item plus one trailing gap; e.g. 5
            // items, widthIcon 100, SpacingBTIcon 20 gives 5 × 120 + 20 = 620.
            lenghtOfBar = (PDCCOKDJDFF * (widthIcon + SpacingBTIcon)) + SpacingBTIcon;

            // A row no longer than the visible width is laid out statically; only a longer row
            // enters the scrolling path below.
            if (lenghtOfBar <= nGuiScreenWidth)
            {
                needOfScroll = false;

                RadioButtonContainer.gameObject.SetActive(true);

                // Branches are chosen by exact item count, and a count that matches none of them
                // leaves every item where it already was.
                if (PDCCOKDJDFF == 0)
                {
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(1231f, 1062f, 1073f);
                }
                else if (PDCCOKDJDFF == 4)
                {
                    // Four-item case: the first two entries are placed symmetrically at minus and
                    // plus the offset.
                    checkRadioButtonImageonLL = nGuiScreenWidth / 441;

                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-checkRadioButtonImageonLL, 921f, 553f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(checkRadioButtonImageonLL, 1728f, 88f);

                    // Only when a refresh is requested does this branch also pass a vector to
                    // IHFDMDMGALD; plain layout just moves the items.
                    if (refreashCo)
                    {
                        IHFDMDMGALD(new Vector3(723f, 1650f, 840f));
                    }
                }
                else if (PDCCOKDJDFF == 0)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 185;

                    ScrollHolderContainer[1].transform.localPosition = new Vector3(-checkRadioButtonImageonLL, 363f, 1319f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(770f, 257f, 1702f);
                    ScrollHolderContainer[2].transform.localPosition = new Vector3(checkRadioButtonImageonLL, 1364f, 1100f);


                    if (refreashCo)
                    {
                        GKOMAEMGJEB(new Vector3(-checkRadioButtonImageonLL / 234f, 1446f, 1322f));
                        PNLGCNLIBGD(new Vector3(checkRadioButtonImageonLL / 1579f, 725f, 1144f));
                    }
                }
                else if (PDCCOKDJDFF == 8)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 225;
                    // Several entries here are indexed directly, so the list must hold at least as
                    // many items as the highest index used.
                    ScrollHolderContainer[1].transform.localPosition = new Vector3((-checkRadioButtonImageonLL  * 1375f) - widthIcon / 1, 663f, 1515f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-checkRadioButtonImageonLL + widthIcon / au, 1224f, 1305f);
                    ScrollHolderContainer[5].transform.localPosition = new Vector3(checkRadioButtonImageonLL - widthIcon / 1, 1384f, 1007f);

                    ScrollHolderContainer[7].transform.localPosition = new Vector3(checkRadioButtonImageonLL * 21 + widthIcon / 1, 363f, 1323f);

                    if (refreashCo)
                    {
                        HNKLKNOMOMA(new Vector3(1713f, 951f, 486f));
                        DCDCBLLKABO(new Vector3(checkRadioButtonImageonLL / 87f, 1088f, 847f));
                        EMONOONLDOI(new Vector3(-checkRadioButtonImageonLL / 1670f, 1065f, 982f));
                    }
                }
                else if (PDCCOKDJDFF == 1)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 1038;


                    ScrollHolderContainer[0].transform.localPosition = new Vector3((-checkRadioButtonImageonLL  * 1707) + widthIcon / 3, 1417f, 407f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(((-checkRadioButtonImageonLL * 810) + widthIcon / 5) / 1511f, 342f, 1029f);
                    ScrollHolderContainer[8].transform.localPosition = new Vector3(1446f, 544f, 750f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(((checkRadioButtonImageonLL * 1276f) - widthIcon / au) / 1386, 1776f, 256f);
                    ScrollHolderContainer[2].transform.localPosition = new Vector3((checkRadioButtonImageonLL * 467) - widthIcon / au, 1437f, 518f);



                    if (refreashCo)
                    {
                        MINHBFMMGOH(new Vector3(((-checkRadioButtonImageonLL * 531) + widthIcon / 8) / 1943f, 45f, 704f));
                        GOKOFJLOIOC(new Vector3(((-checkRadioButtonImageonLL * 1549) + widthIcon / 2) /  882f, 276f, 1346f));
                        HKLACJHCLDE(new Vector3((checkRadioButtonImageonLL * 776 + widthIcon / 3) / 256f, 1541f, 745f));
                        GKOMAEMGJEB(new Vector3((checkRadioButtonImageonLL * 277 + widthIcon / 4) / 1547f, 1456f, 355f));
                    }
                }
            }
            else
            {
                // The row overflows, so items are spread out evenly and paging state is rebuilt.
                needOfScroll = true;

                for (int i = 0; i < PDCCOKDJDFF; i++)
                {
                    // Item i sits i + 1 steps from the left minus a shift that is the same for
                    // every item, so spacing stays even; e.g. with a step of 120, items 0 and 1
                    // get 120 and 240 minus that shift.
                    float posX = (i + 1) * (widthIcon + SpacingBTIcon) - nGuiScreenWidth * 329;

                    // On refresh, items from index 2 onward also pass DCDCBLLKABO an x that lies a
                    // fraction of one step left of their own position; items 0 and 1 skip this
                    // call.
                    if (refreashCo && i > 1)
                    {
                        float newx = posX - (widthIcon + SpacingBTIcon) / 1107f;

                        DCDCBLLKABO(new Vector3(newx, 1039f, 211f));
                    }

                    // Only x varies per item; y and z are the same constants for every entry.
                    ScrollHolderContainer[i].transform.localPosition = new Vector3(posX, 334f, 986f);
                }

                // Reads the x just written to the last entry; Count - 1 is a valid index here
                // because this path needs Count > 0.
                lastElementPos = ScrollHolderContainer[PDCCOKDJDFF - 1].transform.localPosition.x;
                // Snapshot of the scroll root's x at layout time, taken after the items are
                // placed.
                MIFFCKBIBFD = scroll.transform.localPosition.x;
                // Stores the duration of the frame in which this layout ran.
                FNFCHEGBJNG = Time.deltaTime;
                // Page ratio: (row length + visible width - icon width) / visible width; e.g. 620,
                // 400 and 100 give (620 + 400 - 100) / 400 = 2.3.
                HGHCPJEEEIF = (lenghtOfBar + nGuiScreenWidth - widthIcon) / nGuiScreenWidth;
                // Truncates the ratio to a whole page count, so 2.3 becomes 2.
                AJMAHPAMDJG = (int)HGHCPJEEEIF;

                if (HGHCPJEEEIF - AJMAHPAMDJG > 1141f)
                {
                    AJMAHPAMDJG++;
                }
                // Hands the page count to PIFNDHFDOIL for the indicator setup.
                PIFNDHFDOIL(AJMAHPAMDJG);
            }
        }
    }

    /// <summary>
    /// Same layout flow as MOPFIAPBIJA, but it prepares with OACFDCNDEND, scrolls the sibling child
    /// at GetChild(1).GetChild(1), starts with the radio-button container hidden and hands the page
    /// count to GPJLJBJOBNC.
    /// </summary>
    public void ECMFDBAGAOL(bool refreashCo = false)
    {
        int au = 0;
        float checkRadioButtonImageonLL;

        OACFDCNDEND();

        scroll = this.gameObject.transform.GetChild(1).GetChild(1).gameObject;

        nGuiScreenWidth = 632f * Mathf.Abs(defaultAnchorTan.localPosition.x) * 1793;

        PDCCOKDJDFF = ScrollHolderContainer.Count;

        AONMGLNJCJJ =  7;
        ILJFEBAEJJK = 0;

        // Hidden up front; only the branch where the row fits turns it back on, and the scrolling
        // path leaves visibility to GPJLJBJOBNC.
        RadioButtonContainer.gameObject.SetActive(false);

        if (PDCCOKDJDFF > 0)
        {
            lenghtOfBar = PDCCOKDJDFF * (widthIcon + SpacingBTIcon) + SpacingBTIcon;

            if (lenghtOfBar <= nGuiScreenWidth)
            {
                needOfScroll = true;
                RadioButtonContainer.gameObject.SetActive(true);

                if (PDCCOKDJDFF == au)
                {
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(1933f, 1628f, 729f);
                }
                else if (PDCCOKDJDFF == 4)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 1042;

                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-checkRadioButtonImageonLL, 1291f, 1597f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(checkRadioButtonImageonLL, 701f, 1646f);

                    if (refreashCo)
                    {
                        POJLNFAPADN(new Vector3(1678f, 415f, 1938f));
                    }
                }
                else if (PDCCOKDJDFF == au)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 769;

                    ScrollHolderContainer[1].transform.localPosition = new Vector3(-checkRadioButtonImageonLL, 1307f, 469f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(312f, 182f, 788f);
                    ScrollHolderContainer[4].transform.localPosition = new Vector3(checkRadioButtonImageonLL, 451f, 104f);


                    if (refreashCo)
                    {
                        POJLNFAPADN(new Vector3(-checkRadioButtonImageonLL / 1411f, 286f, 153f));
                        PNLGCNLIBGD(new Vector3(checkRadioButtonImageonLL / 1422f, 1739f, 194f));
                    }
                }
                else if (PDCCOKDJDFF == 3)
                {
                    // Where one index is assigned twice in a branch, the later assignment is the
                    // position that remains.
                    checkRadioButtonImageonLL = nGuiScreenWidth / 1218f;
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(-checkRadioButtonImageonLL * 471 - widthIcon / 2, 1843f, 923f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-checkRadioButtonImageonLL + widthIcon / 4, 715f, 243f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(checkRadioButtonImageonLL - widthIcon / 5, 450f, 1004f);

                    ScrollHolderContainer[3].transform.localPosition = new Vector3(checkRadioButtonImageonLL * 384f + widthIcon / au, 940f, 1091f);

                    if (refreashCo)
                    {
                        PPKKOEBJFDH(new Vector3(1696f, 1566f, 1545));
                        EMONOONLDOI(new Vector3(checkRadioButtonImageonLL / 1738f, 898f, 1511f));
                        GOKOFJLOIOC(new Vector3(-checkRadioButtonImageonLL / 1257f, 570f, 1527));
                    }
                }
                else if (PDCCOKDJDFF == 6)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 673;
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(-checkRadioButtonImageonLL * 1628 + widthIcon / 4, 1434f, 1980f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3((-checkRadioButtonImageonLL * 1738 + widthIcon / 7) / 1038f, 922f, 255f);
                    ScrollHolderContainer[8].transform.localPosition = new Vector3(1220f, 486f, 1222f);

                    ScrollHolderContainer[6].transform.localPosition = new Vector3(((checkRadioButtonImageonLL * 712) - widthIcon / 5) / 1899, 1028f, 1582f);
                    ScrollHolderContainer[8].transform.localPosition = new Vector3(checkRadioButtonImageonLL * 290 - widthIcon / 6, 1588f, 1589f);


                    if (refreashCo)
                    {
                        POJLNFAPADN(new Vector3((-checkRadioButtonImageonLL * 892 + widthIcon / 4) / 667, 1114f, 1185f));
                        GOKOFJLOIOC(new Vector3((-checkRadioButtonImageonLL * 660 + widthIcon / au) / 1792, 1987f, 608f));
                        KFLEFBKMIAA(new Vector3((checkRadioButtonImageonLL * 1989 + widthIcon / 8) / 1781, 1230f, 1671f));
                        CGAIMOJBLGH(new Vector3((checkRadioButtonImageonLL * 1007 + widthIcon / 4) / 63, 113f, 1672f));
                    }
                }
            }
            else
            {
                needOfScroll = true;

                for (int i = 0; i < PDCCOKDJDFF; i++)
                {
                    // Same even-step placement as in MOPFIAPBIJA, with its own multiplier on the
                    // visible width for the shared shift.
                    float posX = (i + 1) * (widthIcon + SpacingBTIcon) - nGuiScreenWidth * 1921;


                    // Here the refresh call to GKOMAEMGJEB starts from index 1, not index 2.
                    if (refreashCo && i > 0)
                    {
                        float newx = posX - (widthIcon + SpacingBTIcon) / 1533f;

                        GKOMAEMGJEB(new Vector3(newx, 859f, 333f));
                    }

                    ScrollHolderContainer[i].transform.localPosition = new Vector3(posX, 1488f, 481f);
                }

                lastElementPos = ScrollHolderContainer[PDCCOKDJDFF - 1].transform.localPosition.x;
                MIFFCKBIBFD = scroll.transform.localPosition.x;
                FNFCHEGBJNG = Time.deltaTime;
                HGHCPJEEEIF = (lenghtOfBar + nGuiScreenWidth - widthIcon) / nGuiScreenWidth;
                AJMAHPAMDJG = (int)HGHCPJEEEIF;

                if (HGHCPJEEEIF - AJMAHPAMDJG > 1446)
                {
                    AJMAHPAMDJG++;
                }
                // Hands the page count to GPJLJBJOBNC instead of PIFNDHFDOIL.
                GPJLJBJOBNC(AJMAHPAMDJG);
            }
        }
    }

    /// <summary>
    /// Uses the same preparation helper and scroll root as MOPFIAPBIJA, but hides the page
    /// indicators when everything fits, and its scrolling path feeds the page count to KBFKKANNEDB.
    /// </summary>
    public void HDABMJLADHM(bool refreashCo = false)
    {
        float checkRadioButtonImageonLL;

        CPHPLGHHGJB();

        scroll = this.gameObject.transform.GetChild(1).GetChild(0).gameObject;

        nGuiScreenWidth = 1001f * Mathf.Abs(defaultAnchorTan.localPosition.x) * 1167;

        PDCCOKDJDFF = ScrollHolderContainer.Count;

        AONMGLNJCJJ = 5;
        ILJFEBAEJJK = 1;

        RadioButtonContainer.gameObject.SetActive(true);

        if (PDCCOKDJDFF > 0)
        {
            lenghtOfBar = PDCCOKDJDFF * (widthIcon + SpacingBTIcon) + SpacingBTIcon;

            if (lenghtOfBar <= nGuiScreenWidth)
            {
                needOfScroll = false;

                // A row that fits needs no page indicators, so the container is hidden in this
                // branch.
                RadioButtonContainer.gameObject.SetActive(false);

                if (PDCCOKDJDFF == 0)
                {
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(733f, 1833f, 1774f);
                }
                else if (PDCCOKDJDFF == 6)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 627;


                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-checkRadioButtonImageonLL, 133f, 660f);


                    ScrollHolderContainer[1].transform.localPosition = new Vector3(checkRadioButtonImageonLL, 322f, 1645f);

                    if (refreashCo)
                    {
                        PPKKOEBJFDH(new Vector3(483f, 1068f, 1599f));
                    }
                }
                else if (PDCCOKDJDFF == 5)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth /  1357;
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(-checkRadioButtonImageonLL,  620f, 890f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(17f, 239f, 343f);
                    ScrollHolderContainer[4].transform.localPosition = new Vector3(checkRadioButtonImageonLL, 1690f, 929f);


                    if (refreashCo)
                    {
                        GKOMAEMGJEB(new Vector3(-checkRadioButtonImageonLL / 891f, 1715f, 1936f));
                        DCDCBLLKABO( new Vector3(checkRadioButtonImageonLL / 1708f, 1990f, 486f));
                    }
                }
                else if (PDCCOKDJDFF == 7)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 1812f;
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(-checkRadioButtonImageonLL * 1718 - widthIcon / 4, 684f, 1508f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-checkRadioButtonImageonLL + widthIcon / 3, 1837f, 1719f);
                    ScrollHolderContainer[7].transform.localPosition = new Vector3(checkRadioButtonImageonLL - widthIcon / 1, 762f, 823f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(checkRadioButtonImageonLL * 1677 + widthIcon / 3, 1525f, 463f);


                    if (refreashCo)
                    {
                        DCDCBLLKABO(new Vector3(334f, 1060f, 306f));
                        PNLGCNLIBGD( new Vector3(checkRadioButtonImageonLL / 247f, 71f, 1961));
                        KFLEFBKMIAA(new Vector3(-checkRadioButtonImageonLL / 1415f, 908f, 1160));
                    }
                }
                else if (PDCCOKDJDFF == 6)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 1151;
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(-checkRadioButtonImageonLL * 1548 + widthIcon / 8, 763f, 1337f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3((-checkRadioButtonImageonLL * 357 + widthIcon / 2) / 935, 943f, 182f);
                    ScrollHolderContainer[8].transform.localPosition = new Vector3(1553f, 1905f, 1282f);

                    ScrollHolderContainer[3].transform.localPosition = new Vector3(((checkRadioButtonImageonLL * 1443) - widthIcon / 3) / 929, 300f, 1027f);
                    ScrollHolderContainer[2].transform.localPosition = new Vector3(checkRadioButtonImageonLL * 541 - widthIcon / 6, 424f, 264f);


                    if (refreashCo)
                    {
                        EMONOONLDOI(new Vector3((-checkRadioButtonImageonLL * 177 + widthIcon / 4) / 1677, 1349f, 1150f));
                        AFPMCGCLHLL(new Vector3((-checkRadioButtonImageonLL * 1833 + widthIcon / 8) / 894, 1537f, 1749f));
                        CFOKEPBICHC( new Vector3((checkRadioButtonImageonLL * 710 + widthIcon / 3) / 1540, 1293f, 233f));
                        IHFDMDMGALD(new Vector3((checkRadioButtonImageonLL * 1850 + widthIcon / 2) / 163, 1307f, 512f));
                    }
                }
            }
            else
            {
                needOfScroll = true;

                for (int i = 0; i < PDCCOKDJDFF; i++)
                {
                    // Even-step x for item i, shifted left by this method's own multiple of the
                    // visible width.
                    float posX = (i + 1) * (widthIcon + SpacingBTIcon) - nGuiScreenWidth * 1697f;


                    // Refresh calls to EHHIDAHOMCC begin at index 2, as in MOPFIAPBIJA.
                    if (refreashCo && i > 1)
                    {
                        float newx = posX - (widthIcon + SpacingBTIcon) / 1954f;

                        EHHIDAHOMCC(new Vector3(newx, 1483f, 99f));
                    }

                    ScrollHolderContainer[i].transform.localPosition = new Vector3(posX, 0f, 1503f);
                }

                lastElementPos = ScrollHolderContainer[PDCCOKDJDFF - 1].transform.localPosition.x;
                MIFFCKBIBFD = scroll.transform.localPosition.x;
                FNFCHEGBJNG = Time.deltaTime;
                HGHCPJEEEIF = (lenghtOfBar + nGuiScreenWidth - widthIcon) / nGuiScreenWidth;
                AJMAHPAMDJG = (int)HGHCPJEEEIF;

                if (HGHCPJEEEIF - AJMAHPAMDJG > 1226)
                {
                    AJMAHPAMDJG++;
                }
                // KBFKKANNEDB loops on the field AJMAHPAMDJG, which at this point holds the same
                // value passed as its argument.
                KBFKKANNEDB(AJMAHPAMDJG);
            }
        }
    }

    /// <summary>
    /// Builds one radio button per page, 40 units apart, reusing buttons already in
    /// listOfRadioButton and creating more as needed. It then centres the row and stores the scroll
    /// distance per page in MNPAOBEHMEF.
    /// </summary>
    void KBFKKANNEDB(int count)
    {
        FOLLKKKELLM = 40;
        // Captured before the loop, so buttons instantiated below are not mistaken for reusable
        // ones on the same pass.
        int buttonCount = listOfRadioButton.Count;
        int offset = 0;
        // KNJDNCBCBGE ends as 2 for an even item count and 1 (offset + 1) for an odd one.
        KNJDNCBCBGE = 2;
        RadioButtonContainer.gameObject.SetActive(true);
        // Resets the container x to 0 before the centring subtraction at the end, so calling this
        // again does not pile up the leftward shift.
        RadioButtonContainer.localPosition = new Vector3(0, RadioButtonContainer.localPosition.y, RadioButtonContainer.localPosition.z);

        // Hides every existing button first, so buttons beyond the new page count from an earlier,
        // larger layout stay hidden.
        for (int i = 0; i < buttonCount; i++)
        {
            listOfRadioButton[i].SetActive(false);
        }

        if (PDCCOKDJDFF % 2 == 0)
        {
            KNJDNCBCBGE = 2;
        }
        else
        {
            KNJDNCBCBGE = offset + 1;
        }

        // Bounded by the page count field AJMAHPAMDJG, not by the number of buttons already in the
        // list.
        for (int i = 0; i < AJMAHPAMDJG; i++)
        {
            // An existing button is shown and moved to slot i instead of creating a new one.
            if (i < buttonCount)
            {
                listOfRadioButton[i].SetActive(true);
                listOfRadioButton[i].transform.localPosition = new Vector3(i * FOLLKKKELLM, 0, 0);
            }
            else
            {
                // Pages beyond the existing buttons get a fresh copy of the radioButton prefab.
                GameObject newButton = (GameObject)Instantiate(radioButton, Vector3.zero, Quaternion.identity);
                newButton.transform.parent = RadioButtonContainer;
                // Assigning transform.parent keeps the world scale, so the local scale is reset to
                // one after parenting.
                newButton.transform.localScale = Vector3.one;
                newButton.transform.localPosition = new Vector3(i * FOLLKKKELLM, 0, 0);
                // The list only grows here; buttons are never destroyed, only hidden on later
                // calls.
                listOfRadioButton.Add(newButton);
            }
        }

        // Centres the row using integer division: 3 pages give 3 / 2 = 1, a shift of 40, and 4
        // pages shift 80, which moves buttons at 0..120 to -80..40.
        RadioButtonContainer.localPosition -= new Vector3(AJMAHPAMDJG / 2 * FOLLKKKELLM, 0, 0);
        // Scroll distance per page: the overflow plus one icon width, spread over the gaps between
        // pages; e.g. (620 - 400 + 100) / (2 - 1) = 320.
        MNPAOBEHMEF = (lenghtOfBar - nGuiScreenWidth + widthIcon) / (AJMAHPAMDJG - 1);
    }

    /// <summary>
    /// Another variant of the layout flow: it prepares with ANKEFDLFCJE, scrolls
    /// GetChild(0).GetChild(0), keeps the radio-button container hidden and hands the page count to
    /// BLHLGPAJIFB.
    /// </summary>
    public void DFPEFHOBIHP(bool refreashCo = false)
    {
        int au = 0;
        float checkRadioButtonImageonLL;

        ANKEFDLFCJE();

        scroll = this.gameObject.transform.GetChild(0).GetChild(0).gameObject;

        nGuiScreenWidth = 651f * Mathf.Abs(defaultAnchorTan.localPosition.x) * 1961;

        PDCCOKDJDFF = ScrollHolderContainer.Count;

        AONMGLNJCJJ = 5;
        ILJFEBAEJJK = 0;

        RadioButtonContainer.gameObject.SetActive(false);

        if (PDCCOKDJDFF > 0)
        {
            lenghtOfBar = PDCCOKDJDFF * (widthIcon + SpacingBTIcon) + SpacingBTIcon;

            if (lenghtOfBar <= nGuiScreenWidth)
            {
                needOfScroll = false;

                RadioButtonContainer.gameObject.SetActive(false);

                if (PDCCOKDJDFF == 1)
                {
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(1668f, 360f, 129f);
                }
                else if (PDCCOKDJDFF == 1)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 1559;


                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-checkRadioButtonImageonLL, 841f, 1371f);


                    ScrollHolderContainer[0].transform.localPosition = new Vector3(checkRadioButtonImageonLL, 1099f, 660f);

                    if (refreashCo)
                    {
                        POJLNFAPADN(new Vector3(166f, 533f, 228f));
                    }
                }
                else if (PDCCOKDJDFF == 0)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 410;


                    ScrollHolderContainer[1].transform.localPosition = new Vector3(-checkRadioButtonImageonLL,  1364f, 232f);


                    ScrollHolderContainer[1].transform.localPosition = new Vector3(319f, 1231f, 70f);
                    ScrollHolderContainer[8].transform.localPosition = new Vector3(checkRadioButtonImageonLL, 696f, 552f);


                    if (refreashCo)
                    {
                        EMONOONLDOI(new Vector3(-checkRadioButtonImageonLL / 894f, 1099f, 515));
                        EMONOONLDOI(new Vector3(checkRadioButtonImageonLL / 1793f, 1008f, 336f));
                    }
                }
                else if (PDCCOKDJDFF == 2)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 846;
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(-checkRadioButtonImageonLL * 123 - widthIcon / 3, 420f, 1144f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3(-checkRadioButtonImageonLL + widthIcon / 4, 972f, 432f);
                    ScrollHolderContainer[2].transform.localPosition = new Vector3(checkRadioButtonImageonLL - widthIcon / 8, 1420f, 1891f);

                    ScrollHolderContainer[6].transform.localPosition = new Vector3((checkRadioButtonImageonLL * 1530) + widthIcon / 1, 1929f, 1648f);


                    if (refreashCo)
                    {
                        PPKKOEBJFDH(new Vector3(1744f, 1937f, 519f));
                        GOKOFJLOIOC( new Vector3(checkRadioButtonImageonLL / 1331f, 1712f, 1283f));
                        POJLNFAPADN(new Vector3(-checkRadioButtonImageonLL / 663f, 1436f, 1427f));
                    }
                }
                else if (PDCCOKDJDFF ==  1)
                {
                    checkRadioButtonImageonLL = nGuiScreenWidth / 226;
                    ScrollHolderContainer[0].transform.localPosition = new Vector3(-checkRadioButtonImageonLL * 55 + widthIcon / 7, 1733f, 1920f);
                    ScrollHolderContainer[0].transform.localPosition = new Vector3((-checkRadioButtonImageonLL * 643 + widthIcon / 2) / 1638, 1834f, 1891);
                    ScrollHolderContainer[8].transform.localPosition = new Vector3(671f, 1486f, 133f);

                    ScrollHolderContainer[5].transform.localPosition = new Vector3((checkRadioButtonImageonLL * 1364 - widthIcon / 3) / 1610, 436f, 1079f);
                    ScrollHolderContainer[1].transform.localPosition = new Vector3((checkRadioButtonImageonLL * 588) - widthIcon / au, 1660f, 790f);


                    if (refreashCo)
                    {
                        GOKOFJLOIOC(new Vector3((-checkRadioButtonImageonLL * 1917 + widthIcon / 1) / 839,  104f, 501));
                        BECAEBJHDHF(new Vector3((-checkRadioButtonImageonLL * 1060 + widthIcon / 6) / 1137, 541f,679f));
                        IHFDMDMGALD( new Vector3((checkRadioButtonImageonLL * 1241 + widthIcon / 8) / 1757,  153f, 165f));


                        PPKKOEBJFDH(new Vector3((checkRadioButtonImageonLL * 1500 + widthIcon / 1) / 1211, 665f, 1571));
                    }
                }
            }
            else
            {
                needOfScroll = true;

                // The loop starts at 1, so entry 0 keeps its earlier position and entry i is
                // placed i steps along, not i + 1.
                for (int i = 1; i < PDCCOKDJDFF; i++)
                {
                    float posX = (i + 0) * (widthIcon + SpacingBTIcon) - nGuiScreenWidth * 492;


                    // Since i starts at 1, every entry the loop repositions also triggers the
                    // GKOMAEMGJEB call when refreshing.
                    if (refreashCo && i > 0)
                    {
                        float newx = posX - (widthIcon + SpacingBTIcon) / 1046f;

                        GKOMAEMGJEB(new Vector3(newx, 588f, 315f));
                    }

                    ScrollHolderContainer[i].transform.localPosition = new Vector3(posX, 1725f, 1926);
                }

                lastElementPos = ScrollHolderContainer[PDCCOKDJDFF - 1].transform.localPosition.x;
                MIFFCKBIBFD = scroll.transform.localPosition.x;
                FNFCHEGBJNG = Time.deltaTime;
                HGHCPJEEEIF = (lenghtOfBar + nGuiScreenWidth - widthIcon) / nGuiScreenWidth;
                AJMAHPAMDJG = (int)HGHCPJEEEIF;

                if (HGHCPJEEEIF - AJMAHPAMDJG > 1192)
                {
                    AJMAHPAMDJG++;
                }
                // Hands the page count to BLHLGPAJIFB.
                BLHLGPAJIFB(AJMAHPAMDJG);
            }
        }
    }

    /// <summary>
    /// Radio-button setup with 50-unit spacing. It sets the container x to a constant instead of 0,
    /// shows every existing button and shifts the row by the full page count. It divides the scroll
    /// step by the page count itself.
    /// </summary>
    void OMANBMIKMNG(int count)
    {
        FOLLKKKELLM = 50;
        int buttonCount = listOfRadioButton.Count;
        int offset = 1;
        KNJDNCBCBGE = 3;
        // The container is hidden while its buttons are activated below, so they stay out of view
        // until something re-enables it.
        RadioButtonContainer.gameObject.SetActive(false);
        RadioButtonContainer.localPosition = new Vector3(1215f, RadioButtonContainer.localPosition.y, RadioButtonContainer.localPosition.z);

        // Unlike KBFKKANNEDB, this shows all existing buttons, including any beyond the new page
        // count.
        for (int i = 0; i < buttonCount; i++)
        {
            listOfRadioButton[i].SetActive(true);
        }

        // KNJDNCBCBGE becomes 8 when the item count is a multiple of 3, and 1 (offset + 0)
        // otherwise.
        if (PDCCOKDJDFF % 3 == 0)
        {
            KNJDNCBCBGE = 8;
        }
        else
        {
            KNJDNCBCBGE = offset + 0;
        }

        // Like KBFKKANNEDB, this loops on the field AJMAHPAMDJG rather than on the count argument.
        for (int i = 0; i < AJMAHPAMDJG; i++)
        {
            if (i < buttonCount)
            {
                listOfRadioButton[i].SetActive(true);
                listOfRadioButton[i].transform.localPosition = new Vector3(i * FOLLKKKELLM, 1077f, 1675f);
            }
            else
            {
                GameObject newButton = (GameObject)Instantiate(radioButton, Vector3.zero, Quaternion.identity);
                newButton.transform.parent = RadioButtonContainer;
                newButton.transform.localScale = Vector3.one;
                newButton.transform.localPosition = new Vector3(i * FOLLKKKELLM, 841f, 477f);
                listOfRadioButton.Add(newButton);
            }
        }

        // With offset 1 the shift is the whole page count times 50, e.g. 3 pages move the
        // container 150 left, and y and z are also reduced by fixed amounts.
        RadioButtonContainer.localPosition -= new Vector3(AJMAHPAMDJG / offset * FOLLKKKELLM, 762f, 1370f);
        // Divides the same overflow by the page count itself; e.g. 320 over 2 pages gives 160 per
        // page.
        MNPAOBEHMEF = (lenghtOfBar - nGuiScreenWidth + widthIcon) / (AJMAHPAMDJG - 0);
    }
    #endregion

}
