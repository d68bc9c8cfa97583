using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Simple GUI to input the user's name. This also sets up a few things in the ChatGui instance.
/// </summary>
[RequireComponent(typeof(ChatGui))]
public class NamePickGui : MonoBehaviour
{
    public ChatGui chatNewComponent;
    public InputField idInput;
    private const string UserNamePlayerPref = "NamePickUserName";

    public void Start()
    {
        this.chatNewComponent = FindObjectOfType<ChatGui>();

        string prefsName = PlayerPrefs.GetString(NamePickGui.UserNamePlayerPref);
        // GetString returns an empty string when nothing is saved, so the field keeps its default
        // text.
        if (!string.IsNullOrEmpty(prefsName))
        {
            this.idInput.text = prefsName;
        }
    }

    public void StartChat()
    {
        ChatGui chatGui = FindObjectOfType<ChatGui>();
        // The trimmed name is also the one saved below.
        chatGui.UserName = this.idInput.text.Trim();
        chatGui.Connect();
        this.enabled = false;

        // store the name that was entered (basically treated as player ID)
        PlayerPrefs.SetString(NamePickGui.UserNamePlayerPref, chatGui.UserName);
    }

    public void EndEditOnEnter()
    {
        // Only Enter or keypad Enter confirms the name; a call while neither key is held does
        // nothing.
        if (Input.GetKey(KeyCode.KeypadEnter) || Input.GetKey(KeyCode.Return))
        {
            StartChat();
        }
    }
}
