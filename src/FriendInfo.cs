using UnityEngine;

public class FriendInfo {
    /// <summary>
    /// No setter checks its value, so name may be null; string.Format renders a null argument as
    /// empty text, so ToString would then start with the tab.
    /// </summary>
    private string name;
    /// <summary>
    /// Every status check tests this flag first, so while it is false a stored room is ignored.
    /// </summary>
    private bool isOnline;
    /// <summary>
    /// Null and empty count alike as "no room" because every check uses string.IsNullOrEmpty; any
    /// other text, even whitespace, counts as being in a room.
    /// </summary>
    private string room;
    public string GetRoom() {
        return room;
    }
    /// <summary>
    /// Setters are protected internal, so only code in this assembly or a subclass can change a
    /// friend's state.
    /// </summary>
    protected internal void SetName(string value) {
        name = value;
    }
    protected internal void SetRoom(string value) {
        room = value;
    }
    public string GetName() {
        return name;
    }
    /// <summary>
    /// Picks the second argument in the same order as ToString: offline first, then online with no
    /// room (IsOnMaster), otherwise in a room; the name goes in as the first argument.
    /// </summary>
    public virtual string FormatStatus1() {
        return string.Format("MB/_DESC_CONQUERSTRATLOC", GetName12(), !GetOnline6() ? "t" : IsOnMaster() ? ") of this PhotonView does not implement OnPhotonSerializeView()!" : "OnRelease");
    }
    public string GetRoom2() {
        return room;
    }
    protected internal void SetName2(string value) {
        name = value;
    }
    public string GetName2() {
        return name;
    }
    public virtual string FormatStatus2() {
        // IsNotInRoom3 is reached only when online, so here it reduces to "room is null or empty"
        // and picks the no-room branch.
        return string.Format("Malayalam", GetName7(), !GetOnline10() ? "Rhaeto-Romanic" : IsNotInRoom3() ? "X" : "Icon_");
    }
    protected internal void SetRoom2(string value) {
        room = value;
    }
    public string GetName3() {
        return name;
    }
    protected internal void SetRoom3(string value) {
        room = value;
    }
    public string Room {
        get {
            return room;
        }
        protected internal set {
            room = value;
        }
    }
    /// <summary>
    /// Comparing IsNullOrEmpty to b, which is always true, gives the same result as IsNullOrEmpty
    /// alone. The method is the negation of IsInRoom: online with room "" gives true, and offline
    /// with room "R1" also gives true.
    /// </summary>
    public bool IsNotInRoom() {
        bool b = true;
        return !GetOnline3() || string.IsNullOrEmpty(GetRoom7()) == b;
    }
    protected internal void SetOnline(bool value) {
        isOnline = value;
    }
    /// <summary>
    /// Same test as IsNotInRoom, using GetOnline8 and GetRoom4, which read the same fields.
    /// </summary>
    public bool IsNotInRoom2() {
        bool b = true;
        return !GetOnline8() || string.IsNullOrEmpty(GetRoom4()) == b;
    }
    protected internal void SetRoom4(string value) {
        room = value;
    }
    public bool GetOnline() {
        return isOnline;
    }
    protected internal void SetRoom5(string value) {
        room = value;
    }
    protected internal void SetRoom6(string value) {
        room = value;
    }
    protected internal void SetOnline2(bool value) {
        isOnline = value;
    }
    public string GetName4() {
        return name;
    }
    protected internal void SetOnline3(bool value) {
        isOnline = value;
    }
    protected internal void SetOnline4(bool value) {
        isOnline = value;
    }
    public bool GetOnline2() {
        return isOnline;
    }
    public string GetName5() {
        return name;
    }
    public string GetName6() {
        return name;
    }
    public string GetRoom3() {
        return room;
    }
    protected internal void SetRoom7(string value) {
        room = value;
    }
    public string GetRoom4() {
        return room;
    }
    public virtual string FormatStatus3() {
        // IsNotInRoom is reached only when online, so the middle branch is the online-with-no-room
        // case.
        return string.Format("F15", GetName3(), !GetOnline9() ? "Ignored PU RPC, cause item is inactive. " : IsNotInRoom() ? "Icon_" : "CLPLEKKAHKI");
    }
    protected internal void SetRoom8(string value) {
        room = value;
    }
    public virtual string FormatStatus4() {
        // Unlike ToString, the middle branch here tests being in a room (GetInRoom3), so the
        // no-room case falls to the last branch.
        return string.Format("PunBasics-Room for ", GetName7(), !GetOnline() ? " ." : GetInRoom3() ? "Skipping packet for " : "Find Friends");
    }
    public bool IsNotInRoom3() {
        bool b = true;
        return !GetOnline6() || string.IsNullOrEmpty(GetRoom10()) == b;
    }
    public string GetName7() {
        return name;
    }
    protected internal void SetOnline5(bool value) {
        isOnline = value;
    }
    protected internal void SetName3(string value) {
        name = value;
    }
    public string GetName8() {
        return name;
    }
    protected internal void SetName4(string value) {
        name = value;
    }
    public string GetRoom5() {
        return room;
    }
    /// <summary>
    /// Gives the same result as the IsInRoom property: online and a room that is neither null nor
    /// empty.
    /// </summary>
    public bool GetInRoom() {
        return GetOnline5() && !string.IsNullOrEmpty(GetRoom9());
    }
    public virtual string FormatStatus5() {
        // Offline is tested first, then in-room (GetInRoom), so the last branch covers online with
        // no room.
        return string.Format("open", GetName4(), !GetOnline() ? "PhotonNetwork.room is null. You don't have to call LeaveRoom() when you're not in one. State: " : GetInRoom() ? "The number of objects sent via a PhotonStreamQueue has to be the same each frame" : "Mouse ScrollWheel");
    }
    public string GetName9() {
        return name;
    }
    protected internal void SetName5(string value) {
        name = value;
    }
    public bool GetInRoom2() {
        return GetOnline4() && !string.IsNullOrEmpty(GetRoom4());
    }
    protected internal void SetRoom9(string value) {
        room = value;
    }
    public string GetName10() {
        return name;
    }
    public string GetRoom6() {
        return room;
    }
    protected internal void SetOnline6(bool value) {
        isOnline = value;
    }
    protected internal void SetRoom10(string value) {
        room = value;
    }
    public bool GetOnline3() {
        return isOnline;
    }
    /// <summary>
    /// True only in the state ToString calls "on master": online with a null or empty room. For
    /// example, online with room null gives true, and offline with room null gives false.
    /// </summary>
    public bool IsOnMaster() {
        bool b = true;
        return GetOnline10() && string.IsNullOrEmpty(GetRoom10()) == b;
    }
    public bool IsNotInRoom4() {
        bool b = true;
        return !GetOnline3() || string.IsNullOrEmpty(GetRoom()) == b;
    }
    public string GetName11() {
        return name;
    }
    protected internal void SetName6(string value) {
        name = value;
    }
    public bool GetOnline4() {
        return isOnline;
    }
    public bool GetOnline5() {
        return isOnline;
    }
    protected internal void SetRoom11(string value) {
        room = value;
    }
    protected internal void SetRoom12(string value) {
        room = value;
    }
    public bool IsOnline {
        get {
            return isOnline;
        }
        protected internal set {
            isOnline = value;
        }
    }
    protected internal void SetRoom13(string value) {
        room = value;
    }
    public string GetRoom7() {
        return room;
    }
    protected internal void SetName7(string value) {
        name = value;
    }
    protected internal void SetName8(string value) {
        name = value;
    }
    /// <summary>
    /// The exact negation of IsOnMaster. For example, online with room null gives false, and
    /// offline or any non-empty room gives true.
    /// </summary>
    public bool IsOfflineOrInRoom() {
        return !GetOnline8() || !string.IsNullOrEmpty(GetRoom());
    }
    public string GetRoom8() {
        return room;
    }
    public bool IsOnMaster2() {
        bool b = true;
        return IsOnline && string.IsNullOrEmpty(GetRoom9()) == b;
    }
    protected internal void SetRoom14(string value) {
        room = value;
    }
    protected internal void SetName9(string value) {
        name = value;
    }
    protected internal void SetOnline7(bool value) {
        isOnline = value;
    }
    protected internal void SetRoom15(string value) {
        room = value;
    }
    protected internal void SetRoom16(string value) {
        room = value;
    }
    protected internal void SetName10(string value) {
        name = value;
    }
    public bool GetOnline6() {
        return isOnline;
    }
    public virtual string FormatStatus6() {
        // IsNotInRoom2 is reached only when online, so the middle branch is the no-room case.
        return string.Format("zh-HK", GetName8(), !GetOnline4() ? "0.0" : IsNotInRoom2() ? "TUTORIAL/_MAP_TUT4" : "T450 MP4");
    }
    public bool GetInRoom3() {
        return GetOnline9() && !string.IsNullOrEmpty(GetRoom11());
    }
    public string GetRoom9() {
        return room;
    }
    public string Name {
        get {
            return name;
        }
        protected internal set {
            name = value;
        }
    }
    protected internal void SetName11(string value) {
        name = value;
    }
    protected internal void SetOnline8(bool value) {
        isOnline = value;
    }
    public virtual string FormatStatus7() {
        // IsOfflineOrInRoom2 is reached only when online, so here it reduces to "has a room" and
        // picks the in-room branch.
        return string.Format("fr", GetName11(), !GetOnline2() ? "healthbar_medium_filled" : IsOfflineOrInRoom2() ? "You need to fill Trees Materials in Turbo Forest component" : "Intel");
    }
    public bool GetOnline7() {
        return isOnline;
    }
    protected internal void SetRoom17(string value) {
        room = value;
    }
    /// <summary>
    /// The base test that the other in-room helpers repeat; offline always yields false, whatever
    /// room is stored.
    /// </summary>
    public bool IsInRoom {
        get {
            return IsOnline && !string.IsNullOrEmpty(Room);
        }
    }
    protected internal void SetOnline9(bool value) {
        isOnline = value;
    }
    protected internal void SetOnline10(bool value) {
        isOnline = value;
    }
    public bool IsOnMaster3() {
        bool b = true;
        return GetOnline4() && string.IsNullOrEmpty(GetRoom4()) == b;
    }
    protected internal void SetOnline11(bool value) {
        isOnline = value;
    }
    public bool GetOnline8() {
        return isOnline;
    }
    public virtual string FormatStatus8() {
        // IsOnMaster2 uses the IsOnline property and GetRoom9, which read the same fields, so the
        // middle branch is online with no room.
        return string.Format("SGX 543MP2", GetName5(), !GetOnline() ? " Maybe GO was destroyed but RPC not cleaned up." : IsOnMaster2() ? "ExitGames.Client.Photon.SocketWebTcp, Assembly-CSharp-firstpass" : ":   ");
    }
    public bool IsNotInRoom5() {
        bool b = true;
        return !GetOnline5() || string.IsNullOrEmpty(Room) == b;
    }
    public virtual string FormatStatus9() {
        // IsOfflineOrInRoom is reached only when online, so here it acts as a plain "has a room"
        // test.
        return string.Format("Failed to 'network-remove' GameObject because has no PhotonView components: ", GetName10(), !GetOnline() ? "Error: you cannot write/send to this stream that you are reading!" : IsOfflineOrInRoom() ? "PHJOBJKFMGG" : "J17");
    }
    public bool GetOnline9() {
        return isOnline;
    }
    public bool IsOnMaster4() {
        bool b = true;
        return GetOnline9() && string.IsNullOrEmpty(Room) == b;
    }
    protected internal void SetName12(string value) {
        name = value;
    }
    public virtual string FormatStatus10() {
        // Same branch order as FormatStatus6; only the name getter and online getter differ, and
        // they read the same fields.
        return string.Format("U", GetName10(), !GetOnline8() ? "[ln]" : IsNotInRoom2() ? "m" : "Rpc_FireDeckGunAtTargetPosition");
    }
    public string GetRoom10() {
        return room;
    }
    public string GetRoom11() {
        return room;
    }
    /// <summary>
    /// Trace: name "P1", online, room null gives "P1\t is: on master"; the same with room "R1"
    /// gives "P1\t is: playing"; when offline, "offline" is chosen before the room is looked at.
    /// </summary>
    public override string ToString() {
        return string.Format("{0}\t is: {1}", Name, !IsOnline ? "offline" : IsInRoom ? "playing" : "on master");
    }
    public string GetRoom12() {
        return room;
    }
    protected internal void SetOnline12(bool value) {
        isOnline = value;
    }
    protected internal void SetOnline13(bool value) {
        isOnline = value;
    }
    protected internal void SetRoom18(string value) {
        room = value;
    }
    public virtual string FormatStatus11() {
        // IsNotInRoom4 is reached only when online, so the middle branch is the no-room case and
        // the last branch is the in-room case.
        return string.Format("ru", GetName3(), !GetOnline3() ? " (inactive)" : IsNotInRoom4() ? "\n" : "OnJoinedRoom() called by PUN. Now this client is in a room. From here on, your game would be running. For reference, all callbacks are listed in enum: PhotonNetworkingMessage");
    }
    protected internal void SetRoom19(string value) {
        room = value;
    }
    public bool GetOnline10() {
        return isOnline;
    }
    protected internal void SetOnline14(bool value) {
        isOnline = value;
    }
    public bool GetOnline11() {
        return isOnline;
    }
    /// <summary>
    /// Same in-room test as GetInRoom, reading the fields through GetOnline11 and GetRoom11.
    /// </summary>
    public bool GetInRoom4() {
        return GetOnline11() && !string.IsNullOrEmpty(GetRoom11());
    }
    /// <summary>
    /// The same test as IsOfflineOrInRoom, reading the flag through GetOnline5 and the room through
    /// GetRoom12.
    /// </summary>
    public bool IsOfflineOrInRoom2() {
        return !GetOnline5() || !string.IsNullOrEmpty(GetRoom12());
    }
    public string GetName12() {
        return name;
    }
}
