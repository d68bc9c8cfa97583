/*
 * Gives the local player a display colour taken from their room index and can draw it as a tinted
 * swatch with a caption. Subscribe and Init methods attach one of several refresh handlers to the
 * OnRoomIndexingChanged event of the PlayerRoomIndexing singleton, guarded by isInitialized. Each
 * handler reads the local player's room index and either picks MyColor from Colors or, on -1,
 * greys it out, then sets colorPicked true or false. OnGUI draws only while colorPicked and
 * ShowColorLabel are both true. Start, OnEnable and OnJoinedRoom subscribe through Init, OnDisable
 * detaches every refresh handler, and OnLeftRoom resets.
 */
using UnityEngine;

public class ColorPerPlayer : Photon.PunBehaviour {
    /// <summary>
    /// Attaches Refresh only if nothing is subscribed yet and the singleton exists. Unlike Init, it
    /// leaves isInitialized false afterwards, so Start, OnEnable and OnJoinedRoom still go on to
    /// run Init.
    /// </summary>
    private void SubscribeRefresh()
    {
        if ((!isInitialized && ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null))
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged += Refresh;
            isInitialized = false;
        }
    }

    private void InitHiddenOrClear()
    {
        if ((!isInitialized && ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null))
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged += RefreshHiddenOrClear;
            isInitialized = true;
        }
    }

    private void SubscribeHidden()
    {
        if ((!isInitialized && ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null))
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged += RefreshHidden;
            isInitialized = false;
        }
    }

    public const string ColorProp = "pc";

    /// <summary>
    /// Indexed directly by the local player's room index, so that index must be below Length; with
    /// these four entries, index 2 gives yellow. A larger index would throw
    /// IndexOutOfRangeException in the refresh handlers.
    /// </summary>
    public Color[] Colors = new Color[] { Color.red, Color.blue, Color.yellow, Color.green };

    public bool ShowColorLabel;

    /// <summary>
    /// Screen rectangle handed to GUILayout.BeginArea in OnGUI: x 0, y 50, 100 wide and 200 high,
    /// in GUI pixels.
    /// </summary>
    public Rect ColorLabelArea = new Rect(0, 50, 100, 200);

    /// <summary>
    /// Grey marks the state with no room index applied; the refresh handlers overwrite it and every
    /// reset-style method puts it back.
    /// </summary>
    public Color MyColor = Color.grey;

    /// <summary>
    /// Drawn by OnGUI with GUI.color set to MyColor, so the texture shows up tinted in the player's
    /// colour.
    /// </summary>
    public Texture2D img;

    /// <summary>
    /// Single flag behind JNJKNODBEOJ, the bool setters and the many bool getters; OnGUI returns
    /// early while it is false.
    /// </summary>
    private bool colorPicked;

    /// <summary>
    /// Set true by the subscribing methods that succeed and cleared in OnDisable; while true, Init
    /// and the public wrappers add no further handler.
    /// </summary>
    private bool isInitialized;

    /// <summary>
    /// Greys the colour but sets colorPicked true, so OnGUI still draws the swatch, in grey.
    /// </summary>
    public void AHBCAHLNGPM()
    {
        MyColor = Color.grey;
        HHKDGPDJFBH(true);
    }

    /// <summary>
    /// Default subscription. It does nothing while PlayerRoomIndexing.instance is null, and it does
    /// not call Refresh itself, so MyColor stays grey until the event first fires.
    /// </summary>
    private void Init()
    {
        if ((!isInitialized && ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null))
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged += Refresh;
            isInitialized = true;
        }
    }

    /// <summary>
    /// Greys the colour and clears the flag, which hides the OnGUI swatch.
    /// </summary>
    public void HEJIIMJMMMM()
    {
        MyColor = Color.grey;
        HHKDGPDJFBH(false);
    }

    /// <summary>
    /// GetRoomIndex returns -1 when the local player has no index, and Reset handles that case.
    /// Otherwise, for example, index 1 gives blue and sets the flag true so the swatch is drawn.
    /// </summary>
    private void Refresh()
    {
        int playerColor = ExitGames.UtilityScripts.PlayerRoomIndexingExtensions.GetRoomIndex(PhotonNetwork.player);

        if (playerColor == -1) { Reset(); return; }

        MyColor = Colors[playerColor];
        JNJKNODBEOJ = true;
    }

    public void DEJCLFIDINK()
    {
        MyColor = Color.grey;
        DBMCAKODNOG(false);
    }

    public void KGKBGPDMLNL()
    {
        MyColor = Color.grey;
        LFIMMDPIDBJ(true);
    }

    /// <summary>
    /// Property view of colorPicked; OnGUI, Reset, Refresh and FEPDHBMPMLH go through it.
    /// </summary>
    public bool JNJKNODBEOJ
    {
        get { return colorPicked; }
        set { colorPicked = value; }
    }

    /// <summary>
    /// Also run from OnLeftRoom, so leaving a room hides the swatch and greys the colour.
    /// </summary>
    public void Reset()
    {
        MyColor = Color.grey;
        JNJKNODBEOJ = false;
    }

    private void InitHiddenOrShowGrey()
    {
        if ((!isInitialized && ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null))
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged += RefreshHiddenOrShowGrey;
            isInitialized = true;
        }
    }

    private void InitShownOrHide()
    {
        if ((!isInitialized && ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null))
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged += RefreshShownOrHide;
            isInitialized = true;
        }
    }

    /// <summary>
    /// Takes the colour from the index and shows the swatch; on -1, KMNLLENGBIJ greys the colour
    /// and hides it.
    /// </summary>
    private void RefreshShownOrHide()
    {
        int playerColor = ExitGames.UtilityScripts.PlayerRoomIndexingExtensions.GetRoomIndex(PhotonNetwork.player);

        if (playerColor == -1) { KMNLLENGBIJ(); return; }

        MyColor = Colors[playerColor];
        LFIMMDPIDBJ(true);
    }

    public void NHLHPMDGCKO()
    {
        MyColor = Color.grey;
        HHKDGPDJFBH(true);
    }

    private void SubscribeShown()
    {
        if ((!isInitialized && ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null))
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged += RefreshShown;
            isInitialized = true;
        }
    }

    private void InitHidden()
    {
        if ((!isInitialized && ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null))
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged += RefreshHidden;
            isInitialized = true;
        }
    }

    private void SubscribeShownOrClear()
    {
        if ((!isInitialized && ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null))
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged += RefreshShownOrClear;
            isInitialized = false;
        }
    }

    /// <summary>
    /// Together with OnEnable and OnJoinedRoom, this gives repeated chances to subscribe if the
    /// singleton did not exist at an earlier call. Once Init succeeds, the later calls are no-ops.
    /// </summary>
    private void Start()
    {
        if (!isInitialized)
        {
            Init();
        }
    }

    /// <summary>
    /// Runs again after each re-enable, because OnDisable clears isInitialized.
    /// </summary>
    private void OnEnable()
    {
        if (!isInitialized)
        {
            Init();
        }
    }

    /// <summary>
    /// Detaches all eight refresh handlers, since any one of them may have been attached; removing
    /// a delegate that was never added to a C# event changes nothing.
    /// </summary>
    private void OnDisable()
    {
        if (ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null)
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged -= Refresh;
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged -= RefreshShown;
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged -= RefreshHidden;
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged -= RefreshHiddenOrClear;
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged -= RefreshHiddenOrShowGrey;
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged -= RefreshShownOrHide;
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged -= RefreshShownOrClear;
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged -= RefreshShownOrHideGrey;
        }
        // Cleared even when the singleton is gone, so the next OnEnable or Start subscribes
        // afresh.
        isInitialized = false;
    }

    public void FEPDHBMPMLH()
    {
        MyColor = Color.grey;
        JNJKNODBEOJ = false;
    }

    /// <summary>
    /// One of several plain setters for colorPicked.
    /// </summary>
    public void HHKDGPDJFBH(bool value)
    {
        colorPicked = value;
    }

    public bool MNHIFKANFGI()
    {
        return colorPicked;
    }

    public void CNCEPCOONJJ()
    {
        MyColor = Color.grey;
        DBMCAKODNOG(true);
    }

    /// <summary>
    /// Immediate-mode GUI, called by Unity possibly several times per frame; it draws nothing
    /// unless both flags are set.
    /// </summary>
    private void OnGUI()
    {
        if (!JNJKNODBEOJ || !ShowColorLabel) {
            return;
        }

        GUILayout.BeginArea(ColorLabelArea);
        GUILayout.BeginHorizontal();

        // GUI.color is global GUI state, so the old value is saved and restored, and only the
        // image is tinted, not the caption that follows.
        Color temp = GUI.color;
        GUI.color = MyColor;
        GUILayout.Label(img);
        GUI.color = temp;
        // Master Client players get an extra second line in the caption.
        string label = PhotonNetwork.isMasterClient ? "is your color\nyou are the Master Client" : "is your color";
        GUILayout.Label(label);

        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    public void DIGJPGLKBGD()
    {
        MyColor = Color.grey;
        LFIMMDPIDBJ(false);
    }

    public bool HCEILJJGNKH()
    {
        return colorPicked;
    }

    public bool FDFNIOBHNMN()
    {
        return colorPicked;
    }

    /// <summary>
    /// Even when an index is found, the flag is set false, so the colour is updated but not drawn.
    /// On -1, FEPDHBMPMLH greys it and clears the flag.
    /// </summary>
    private void RefreshHiddenOrClear()
    {
        int playerColor = ExitGames.UtilityScripts.PlayerRoomIndexingExtensions.GetRoomIndex(PhotonNetwork.player);

        if (playerColor == -1) { FEPDHBMPMLH(); return; }

        MyColor = Colors[playerColor];
        DBMCAKODNOG(false);
    }

    public bool KKIBFGIGEMI()
    {
        return colorPicked;
    }

    public void OHDNGFJKENP()
    {
        MyColor = Color.grey;
        HHKDGPDJFBH(true);
    }

    /// <summary>
    /// Like SubscribeRefresh, it leaves isInitialized false after adding RefreshShownOrHideGrey.
    /// </summary>
    private void SubscribeShownOrHideGrey()
    {
        if ((!isInitialized && ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null))
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged += RefreshShownOrHideGrey;
            isInitialized = false;
        }
    }

    public void DBMCAKODNOG(bool value)
    {
        colorPicked = value;
    }

    public bool CKLAILPJFND()
    {
        return colorPicked;
    }

    public bool OMKGLJJILHK()
    {
        return colorPicked;
    }

    public bool EPIBCBHEGME()
    {
        return colorPicked;
    }

    public bool FAALADHJPEC()
    {
        return colorPicked;
    }

    public bool OLHPKMEHCCG()
    {
        return colorPicked;
    }

    public bool OPFLMDBGGBH()
    {
        return colorPicked;
    }

    public void LFIMMDPIDBJ(bool value)
    {
        colorPicked = value;
    }

    /// <summary>
    /// Sets the indexed colour and shows the swatch. On -1, DEJCLFIDINK greys it and clears the
    /// flag.
    /// </summary>
    private void RefreshShown()
    {
        int playerColor = ExitGames.UtilityScripts.PlayerRoomIndexingExtensions.GetRoomIndex(PhotonNetwork.player);

        if (playerColor == -1) { DEJCLFIDINK(); return; }

        MyColor = Colors[playerColor];
        GGKPDEFDMMB(true);
    }

    /// <summary>
    /// Same as RefreshShown on success; on -1, EEPJINJNIHL greys the colour and clears the flag.
    /// </summary>
    private void RefreshShownOrClear()
    {
        int playerColor = ExitGames.UtilityScripts.PlayerRoomIndexingExtensions.GetRoomIndex(PhotonNetwork.player);

        if (playerColor == -1) { EEPJINJNIHL(); return; }

        MyColor = Colors[playerColor];
        GGKPDEFDMMB(true);
    }

    /// <summary>
    /// Shows the indexed colour. On -1, DIGJPGLKBGD greys the colour and clears the flag.
    /// </summary>
    private void RefreshShownOrHideGrey()
    {
        int playerColor = ExitGames.UtilityScripts.PlayerRoomIndexingExtensions.GetRoomIndex(PhotonNetwork.player);

        if (playerColor == -1) { DIGJPGLKBGD(); return; }

        MyColor = Colors[playerColor];
        HHKDGPDJFBH(true);
    }

    public void GGKPDEFDMMB(bool value)
    {
        colorPicked = value;
    }

    public bool LJILGLCGFFG()
    {
        return colorPicked;
    }

    public void KMNLLENGBIJ()
    {
        MyColor = Color.grey;
        HHKDGPDJFBH(false);
    }

    public void EEPJINJNIHL()
    {
        MyColor = Color.grey;
        GGKPDEFDMMB(false);
    }

    private void InitShown()
    {
        if ((!isInitialized && ExitGames.UtilityScripts.PlayerRoomIndexing.instance != null))
        {
            ExitGames.UtilityScripts.PlayerRoomIndexing.instance.OnRoomIndexingChanged += RefreshShown;
            isInitialized = true;
        }
    }

    public bool PPEOKCEAKFP()
    {
        return colorPicked;
    }

    /// <summary>
    /// Public entry point that subscribes RefreshShown through SubscribeShown, and only while
    /// nothing is subscribed.
    /// </summary>
    public void ODKLHFAFNCH()
    {
        if (!isInitialized)
        {
            SubscribeShown();
        }
    }

    public void IPKMMGJPOFE()
    {
        NHLHPMDGCKO();
    }

    public void FLGOPICJKLJ()
    {
        EEPJINJNIHL();
    }

    public void MNFEDEJKCFL()
    {
        EEPJINJNIHL();
    }

    public void EFCLEFKDKJI()
    {
        AHBCAHLNGPM();
    }

    public void ODPEGGNKODM()
    {
        OHDNGFJKENP();
    }

    /// <summary>
    /// Public wrapper for InitHiddenOrShowGrey, which sets isInitialized on success, so repeated
    /// calls attach the handler only once.
    /// </summary>
    public void PPFFCFFNFMA()
    {
        if (!isInitialized)
        {
            InitHiddenOrShowGrey();
        }
    }

    public void LMFFFHCBAIG()
    {
        if (!isInitialized)
        {
            InitHiddenOrClear();
        }
    }

    public void JHELAANGEDN()
    {
        DEJCLFIDINK();
    }

    public void HJBFGOMFJNJ()
    {
        if (!isInitialized)
        {
            SubscribeHidden();
        }
    }

    public void GALGFIIDAAD()
    {
        KMNLLENGBIJ();
    }

    /// <summary>
    /// Goes through SubscribeRefresh, which leaves isInitialized false, so this guard does not stop
    /// a later call.
    /// </summary>
    public void PCJGNLBIBLM()
    {
        if (!isInitialized)
        {
            SubscribeRefresh();
        }
    }

    public void LDFGAAMMMAM()
    {
        if (!isInitialized)
        {
            SubscribeShownOrClear();
        }
    }

    public void CMHPAGAHJKC()
    {
        if (!isInitialized)
        {
            SubscribeHidden();
        }
    }

    public void OIOKHGCFOHJ()
    {
        if (!isInitialized)
        {
            InitHidden();
        }
    }

    public void CLLEEEKAPJA()
    {
        KMNLLENGBIJ();
    }

    public void DBMJELIOOIL()
    {
        KGKBGPDMLNL();
    }

    public void KDPFHELNANJ()
    {
        if (!isInitialized)
        {
            InitHiddenOrShowGrey();
        }
    }

    public void MCHGCKHPKIP()
    {
        if (!isInitialized)
        {
            InitShownOrHide();
        }
    }

    public void AGLDGDFHIAH()
    {
        DEJCLFIDINK();
    }

    public void HECECGFPKOH()
    {
        if (!isInitialized)
        {
            SubscribeShownOrHideGrey();
        }
    }

    public void ANEDLOPCMGJ()
    {
        CNCEPCOONJJ();
    }

    public void FPECJOMHALM()
    {
        AHBCAHLNGPM();
    }

    public void HPHHHDNDADB()
    {
        if (!isInitialized)
        {
            InitHidden();
        }
    }

    public void OLMOKLFNGLG()
    {
        if (!isInitialized)
        {
            InitShown();
        }
    }

    /// <summary>
    /// Updates the colour but keeps the flag false. On -1, OHDNGFJKENP greys the colour yet sets
    /// the flag true, so a grey swatch appears.
    /// </summary>
    private void RefreshHiddenOrShowGrey()
    {
        int playerColor = ExitGames.UtilityScripts.PlayerRoomIndexingExtensions.GetRoomIndex(PhotonNetwork.player);

        if (playerColor == -1) { OHDNGFJKENP(); return; }

        MyColor = Colors[playerColor];
        GGKPDEFDMMB(false);
    }

    public void LCABJINFBGG()
    {
        FEPDHBMPMLH();
    }

    /// <summary>
    /// Updates the colour with the flag false. On -1, DIGJPGLKBGD greys the colour, also with the
    /// flag false.
    /// </summary>
    private void RefreshHidden()
    {
        int playerColor = ExitGames.UtilityScripts.PlayerRoomIndexingExtensions.GetRoomIndex(PhotonNetwork.player);

        if (playerColor == -1) { DIGJPGLKBGD(); return; }

        MyColor = Colors[playerColor];
        DBMCAKODNOG(false);
    }

    /// <summary>
    /// Another subscription chance if PlayerRoomIndexing.instance was null at Start and OnEnable.
    /// </summary>
    public override void OnJoinedRoom()
    {
        if (!isInitialized)
        {
            Init();
        }
    }

    /// <summary>
    /// Only resets the display state; the event handler stays attached, so a later indexing change
    /// can pick a colour again.
    /// </summary>
    public override void OnLeftRoom()
    {
        Reset();
    }
}
