// Stand-in for the Android native plugin's Google Play games services and iOS Game Center (not a rebuild):
// sign-in answers not connected, so scores, achievements and saved games go nowhere.
using System;
using System.Collections.Generic;
using SA.Common.Pattern;
using UnityEngine;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public class GooglePlayResult
{
    public readonly bool IsSucceeded;
    public GooglePlayResult(bool succeeded) => IsSucceeded = succeeded;
}

public class GooglePlayConnectionResult
{
    public readonly bool IsSuccess;
    public GooglePlayConnectionResult(bool success) => IsSuccess = success;
}

public class GooglePlayerTemplate { }

public class GooglePlayConnection : Singleton<GooglePlayConnection>
{
    static GooglePlayConnection() => EngineHost.Resetting += () => { ActionConnectionResultReceived = null; ActionConnectionStateChanged = null; };
    public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
    public static event Action<GPConnectionState> ActionConnectionStateChanged;
    public static GPConnectionState State { get; private set; }

    /// <summary>
    /// Every sign-in fails at once, with no account dialog: the state goes to connecting and back
    /// to disconnected around one failed result.
    /// </summary>
    public void Connect()
    {
        SetState(GPConnectionState.STATE_CONNECTING);
        ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult(false));
        SetState(GPConnectionState.STATE_DISCONNECTED);
    }

    static void SetState(GPConnectionState state)
    {
        State = state;
        ActionConnectionStateChanged?.Invoke(state);
    }
}

public class GooglePlayManager : Singleton<GooglePlayManager>
{
    /// <summary>
    /// Always null here, because no player is ever signed in.
    /// </summary>
    public GooglePlayerTemplate player => null;

    // Not signed in: the requests are dropped, as the service does for a signed-out player.
    public void ShowAchievementsUI() { }
    public void ShowLeaderBoardsUI() { }
    public void SubmitScoreById(string leaderboardId, long score) { }
    public void IncrementAchievementById(string achievementId, int numsteps) { }
}

public static class GameCenterManager
{
    // Not signed in: the requests are dropped.
    public static void ReportScore(long score, string leaderboardId, long context) { }
    public static void SubmitAchievement(float percent, string achievementId, bool isCompleteNotification) { }
}

public class GP_SnapshotMeta
{
    public string Title;
    public long TotalPlayedTime;
}

public class GP_Snapshot
{
    public GP_SnapshotMeta meta = new GP_SnapshotMeta();
    public byte[] bytes;
}

public class GP_SpanshotLoadResult : GooglePlayResult
{
    public readonly GP_Snapshot Snapshot;
    public GP_SpanshotLoadResult(bool succeeded, GP_Snapshot snapshot = null) : base(succeeded) => Snapshot = snapshot;
}

public class GP_SnapshotConflict
{
    public readonly GP_Snapshot Snapshot, ConflictingSnapshot;
    public GP_Snapshot Resolved { get; private set; }

    public GP_SnapshotConflict(GP_Snapshot snapshot, GP_Snapshot conflictingSnapshot)
    {
        Snapshot = snapshot;
        ConflictingSnapshot = conflictingSnapshot;
    }

    public void Resolve(GP_Snapshot snapshot) => Resolved = snapshot;
}

public class GooglePlaySavedGamesManager : Singleton<GooglePlaySavedGamesManager>
{
    static GooglePlaySavedGamesManager() => EngineHost.Resetting += () =>
    {
        ActionConflict = null; ActionAvailableGameSavesLoaded = null; ActionGameSaveLoaded = null; ActionGameSaveResult = null;
    };
    public static event Action<GP_SnapshotConflict> ActionConflict;
    public static event Action<GooglePlayResult> ActionAvailableGameSavesLoaded;
    public static event Action<GP_SpanshotLoadResult> ActionGameSaveLoaded;
    public static event Action<GP_SpanshotLoadResult> ActionGameSaveResult;

    public readonly List<GP_SnapshotMeta> AvailableGameSaves = new List<GP_SnapshotMeta>();

    /// <summary>
    /// Every saved-games request reports failure at once and AvailableGameSaves stays empty, where
    /// the plugin asks Google Play.
    /// </summary>
    public void LoadAvailableSavedGames() => ActionAvailableGameSavesLoaded?.Invoke(new GooglePlayResult(false));

    public void LoadSpanshotByName(string name) => ActionGameSaveLoaded?.Invoke(new GP_SpanshotLoadResult(false));

    public void CreateNewSnapshot(string name, string description, Texture2D coverImage, byte[] spanshotData, long PlayedTime) =>
        ActionGameSaveResult?.Invoke(new GP_SpanshotLoadResult(false));
}
