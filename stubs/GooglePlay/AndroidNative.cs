// Stand-in for the Android native plugin's dialogs, toasts and preloader (not a rebuild): nothing is drawn.
using System;
using System.Collections.Generic;

public enum AndroidDialogResult { YES, NO, CLOSED }

public class AndroidDialog
{
    static readonly List<AndroidDialog> open = new List<AndroidDialog>();
    static AndroidDialog() => UnityEngine.EngineHost.Resetting += open.Clear;
    public readonly string Title, Message;
    public event Action<AndroidDialogResult> ActionComplete;

    AndroidDialog(string title, string message) { Title = title; Message = message; }

    // Shows nothing: the dialog stays open until TestAnswer answers it.
    public static AndroidDialog Create(string title, string message, string yes, string no)
    {
        AndroidDialog dialog = new AndroidDialog(title, message);
        open.Add(dialog);
        return dialog;
    }

    // Test hook: the oldest open dialog, or null.
    public static AndroidDialog TestOpenDialog => open.Count > 0 ? open[0] : null;

    // Test hook: answers the oldest open dialog; false when none is open.
    public static bool TestAnswer(AndroidDialogResult result)
    {
        if (open.Count == 0) return false;
        AndroidDialog dialog = open[0];
        open.RemoveAt(0);
        dialog.ActionComplete?.Invoke(result);
        return true;
    }
}

public static class AndroidToast
{
    public const int LENGTH_SHORT = 0, LENGTH_LONG = 1;
    public static string LastText { get; private set; }
    public static void ShowToastNotification(string text, int duration) => LastText = text;
}

public static class AndroidNativeUtility
{
    public static bool PreloaderShown { get; private set; }
    public static void ShowPreloader(string title, string message) => PreloaderShown = true;
    public static void HidePreloader() => PreloaderShown = false;
}
