/*
 * Shows one conversation line for a checkpoint. An UpdateConversation method picks a portrait
 * sprite from the checkpoint's author, resolves the text through the I2 LocalizationManager with a
 * raw-text fallback, turns the typewriter on and places the holder along the x axis by its index.
 * The FastForwardText methods handle a tap in three stages: finish typing if the typewriter is
 * enabled, otherwise write the linked checkpoint's isTriggered when the next checkpoint is also a
 * conversation, otherwise write GameManager's tapToSkipConversationText enabled flag. The
 * TypeWriterFinish methods disable the typewriter and then call a FastForwardText method, so that
 * call skips the finish stage. The typewriter's enabled flag is the state that separates the
 * stages, and an UpdateConversation call must set linkedCheckPoint before a fast-forward reaches
 * the checkpoint stage.
 */
using I2.Loc;
using UnityEngine;

public class ConversationHolder : MonoBehaviour
{
    /// <summary>
    /// Horizontal spacing per position index. It is negative, so higher indices sit further along
    /// negative local x: index 3 gives x = -600.
    /// </summary>
    public static readonly float conversationGap = -200f;
    public Transform thisTransform;
    public UILabel conversationText;
    public UISprite conversationImage;
    public TypewriterEffect thisTypeWriter;
    /// <summary>
    /// Assigned at runtime by every UpdateConversation method and read by every FastForwardText
    /// method. It stays null until one of the UpdateConversation methods has run.
    /// </summary>
    [HideInInspector] public CheckPoint linkedCheckPoint;
    /// <summary>
    /// Keeps the index passed to the latest UpdateConversation call. The position itself is
    /// computed from the parameter, not from this field.
    /// </summary>
    private int positionIndex;

    /// <summary>
    /// Handles a tap in three exclusive stages and writes false in both of the later stages.
    /// </summary>
    public void FastForwardText2()
    {
        // The order matters: while text is still typing, a tap only completes it and changes no
        // checkpoint or label state.
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            // Reached only after typing is done and the next checkpoint is also a conversation.
            this.linkedCheckPoint.isTriggered = false;
        }
        else
        {
            // Last stage: no further conversation follows, so the skip prompt component is
            // switched off here.
            GameManager.manager.tapToSkipConversationText.enabled = false;
        }
    }

    /// <summary>
    /// Binds the holder to a checkpoint and rebuilds its display. The three author tests set the
    /// sprite; any other author keeps whatever sprite the image already had.
    /// </summary>
    public void UpdateConversation2(CheckPoint checkPoint, int positionIndex)
    {
        this.linkedCheckPoint = checkPoint;
        this.positionIndex = positionIndex;
        if (checkPoint.messageAuthor == Author.None)
        {
            this.conversationImage.spriteName = "[/sub]";
        }
        else if (checkPoint.messageAuthor == Author.King)
        {
            this.conversationImage.spriteName = "EscortMaestro";
        }
        else if (checkPoint.messageAuthor == Author.Admiral)
        {
            this.conversationImage.spriteName = "\n";
        }

        // A non-empty message id wins, and its translation is shown as returned, with no fallback
        // if the lookup yields null or empty.
        if (checkPoint.checkPointMessageId != null && checkPoint.checkPointMessageId != string.Empty)
        {
            this.conversationText.text = LocalizationManager.GetTranslation(checkPoint.checkPointMessageId);
        }
        else
        {
            // With no id, the start message is tried as a translation key. A key with no
            // translation falls through, and the start message text itself is shown.
            string str = LocalizationManager.GetTranslation(checkPoint.checkPointStartMessage);
            if (str != null && str != string.Empty)
            {
                this.conversationText.text = str;
            }
            else
            {
                this.conversationText.text = checkPoint.checkPointStartMessage;
            }
        }

        // The enabled flag set here is what the FastForwardText and TypeWriterFinish methods later
        // test to know typing is in progress.
        if (!this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = true;
        }

        // Worked example: positionIndex 2 gives (2 * -200, 0, 0) = (-400, 0, 0). The y and z
        // values and the rotation are reset on every call.
        this.thisTransform.localPosition = Vector3.right * positionIndex * conversationGap;
        this.thisTransform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// The typewriter is disabled before forwarding, so FastForwardText6 skips its Finish stage and
    /// goes straight to the checkpoint check. A repeat call while disabled does nothing.
    /// </summary>
    public void TypeWriterFinish2()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = false;
            this.FastForwardText6();
        }
    }

    /// <summary>
    /// Same pattern as TypeWriterFinish2, but it forwards to FastForwardText15, which writes false
    /// in both later stages.
    /// </summary>
    public void TypeWriterFinish3()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = false;
            this.FastForwardText15();
        }
    }

    /// <summary>
    /// Same flow as UpdateConversation2, but the sprite changes only for None, Admiral and
    /// EscortPlayer1. King and other authors keep the current sprite.
    /// </summary>
    public void UpdateConversation3(CheckPoint checkPoint, int positionIndex)
    {
        this.linkedCheckPoint = checkPoint;
        this.positionIndex = positionIndex;
        if (checkPoint.messageAuthor == Author.None)
        {
            this.conversationImage.spriteName =
                "<color=orange>Movement Smoothing</color>\n\nUses ConnectAndJoinRandom script.\nShows several basic ways to synchronize positions between controlling client and remote ones.\nThe TransformView is a good default to use.";
        }
        else if (checkPoint.messageAuthor == Author.Admiral)
        {
            this.conversationImage.spriteName = "Malformed RPC; this should never occur. Content: ";
        }
        else if (checkPoint.messageAuthor == Author.EscortPlayer1)
        {
            this.conversationImage.spriteName = "WFX_MF FPS";
        }

        // Text resolution matches the other UpdateConversation methods: the id first, then the
        // start message as a key, then the raw start message.
        if (checkPoint.checkPointMessageId != null && checkPoint.checkPointMessageId != string.Empty)
        {
            this.conversationText.text = LocalizationManager.GetTranslation(checkPoint.checkPointMessageId);
        }
        else
        {
            string str = LocalizationManager.GetTranslation(checkPoint.checkPointStartMessage);
            if (str != null && str != string.Empty)
            {
                this.conversationText.text = str;
            }
            else
            {
                this.conversationText.text = checkPoint.checkPointStartMessage;
            }
        }

        if (!this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = true;
        }

        // With positionIndex 0 the holder sits at the local origin.
        this.thisTransform.localPosition = Vector3.right * positionIndex * conversationGap;
        this.thisTransform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Forwards to FastForwardText, which sets the linked checkpoint's isTriggered to true, or
    /// re-enables the skip prompt when no conversation follows.
    /// </summary>
    public void TypeWriterFinish()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = false;
            this.FastForwardText();
        }
    }

    /// <summary>
    /// Same three-stage order as FastForwardText. It completes typing through Finish2 and checks
    /// the next checkpoint with IsNextCheckPointAConversation.
    /// </summary>
    public void FastForwardText3()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            // Writes false here, and also to the skip prompt in the last stage.
            this.linkedCheckPoint.isTriggered = false;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = false;
        }
    }

    /// <summary>
    /// Only None and King change the sprite here; every other author keeps the current one.
    /// </summary>
    public void UpdateConversation4(CheckPoint checkPoint, int positionIndex)
    {
        this.linkedCheckPoint = checkPoint;
        this.positionIndex = positionIndex;
        if (checkPoint.messageAuthor == Author.None)
        {
            this.conversationImage.spriteName = "[*]";
        }
        else if (checkPoint.messageAuthor == Author.King)
        {
            this.conversationImage.spriteName = "'";
        }
        else if (checkPoint.messageAuthor == Author.King)
        {
            this.conversationImage.spriteName = "EditorOnly";
        }

        if (checkPoint.checkPointMessageId != null && checkPoint.checkPointMessageId != string.Empty)
        {
            this.conversationText.text = LocalizationManager.GetTranslation(checkPoint.checkPointMessageId);
        }
        else
        {
            string str = LocalizationManager.GetTranslation(checkPoint.checkPointStartMessage);
            if (str != null && str != string.Empty)
            {
                this.conversationText.text = str;
            }
            else
            {
                this.conversationText.text = checkPoint.checkPointStartMessage;
            }
        }

        // An already enabled typewriter is left as it is rather than toggled.
        if (!this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = true;
        }

        this.thisTransform.localPosition = Vector3.right * positionIndex * conversationGap;
        this.thisTransform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Forwards to FastForwardText15 after disabling, like TypeWriterFinish3.
    /// </summary>
    public void TypeWriterFinish4()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = false;
            this.FastForwardText15();
        }
    }

    /// <summary>
    /// Writes false in both later stages. TypeWriterFinish5 calls it with the typewriter already
    /// off, so from there it never calls Finish.
    /// </summary>
    public void FastForwardText4()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = false;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = false;
        }
    }

    /// <summary>
    /// The sprite changes for None, King and Pirate; any other author keeps the current sprite.
    /// </summary>
    public void UpdateConversation(CheckPoint checkPoint, int positionIndex)
    {
        this.linkedCheckPoint = checkPoint;
        this.positionIndex = positionIndex;
        if (checkPoint.messageAuthor == Author.None)
        {
            this.conversationImage.spriteName = "Character_Admiral";
        }
        else if (checkPoint.messageAuthor == Author.King)
        {
            this.conversationImage.spriteName = "Character_King";
        }
        else if (checkPoint.messageAuthor == Author.Pirate)
        {
            this.conversationImage.spriteName = "Character_Pirate";
        }

        // An id whose translation is missing shows the lookup's result, not the start message.
        if (checkPoint.checkPointMessageId != null && checkPoint.checkPointMessageId != string.Empty)
        {
            this.conversationText.text = LocalizationManager.GetTranslation(checkPoint.checkPointMessageId);
        }
        else
        {
            string str = LocalizationManager.GetTranslation(checkPoint.checkPointStartMessage);
            if (str != null && str != string.Empty)
            {
                this.conversationText.text = str;
            }
            else
            {
                this.conversationText.text = checkPoint.checkPointStartMessage;
            }
        }

        if (!this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = true;
        }

        this.thisTransform.localPosition = Vector3.right * positionIndex * conversationGap;
        this.thisTransform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Writes true in both later stages: it marks the linked checkpoint triggered, or turns the
    /// skip prompt back on.
    /// </summary>
    public void FastForwardText5()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = true;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = true;
        }
    }

    /// <summary>
    /// The sprite changes for None, Admiral and Pirate only.
    /// </summary>
    public void UpdateConversation5(CheckPoint checkPoint, int positionIndex)
    {
        this.linkedCheckPoint = checkPoint;
        this.positionIndex = positionIndex;
        if (checkPoint.messageAuthor == Author.None)
        {
            this.conversationImage.spriteName = "WaterSurfaceLayer";
        }
        else if (checkPoint.messageAuthor == Author.Admiral)
        {
            this.conversationImage.spriteName = " action: ";
        }
        else if (checkPoint.messageAuthor == Author.Pirate)
        {
            this.conversationImage.spriteName = "ns.exitgames.com";
        }

        if (checkPoint.checkPointMessageId != null && checkPoint.checkPointMessageId != string.Empty)
        {
            this.conversationText.text = LocalizationManager.GetTranslation(checkPoint.checkPointMessageId);
        }
        else
        {
            string str = LocalizationManager.GetTranslation(checkPoint.checkPointStartMessage);
            if (str != null && str != string.Empty)
            {
                this.conversationText.text = str;
            }
            else
            {
                this.conversationText.text = checkPoint.checkPointStartMessage;
            }
        }

        if (!this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = true;
        }

        // The same spacing rule as the other variants: x = positionIndex * -200.
        this.thisTransform.localPosition = Vector3.right * positionIndex * conversationGap;
        this.thisTransform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Forwards to FastForwardText4, which writes false in both later stages.
    /// </summary>
    public void TypeWriterFinish5()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = false;
            this.FastForwardText4();
        }
    }

    /// <summary>
    /// Called by TypeWriterFinish2. It writes true to whichever of the checkpoint flag or the skip
    /// prompt its stage reaches.
    /// </summary>
    public void FastForwardText6()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = true;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = true;
        }
    }

    /// <summary>
    /// Only None and King change the sprite here.
    /// </summary>
    public void UpdateConversation6(CheckPoint checkPoint, int positionIndex)
    {
        this.linkedCheckPoint = checkPoint;
        this.positionIndex = positionIndex;
        if (checkPoint.messageAuthor == Author.None)
        {
            this.conversationImage.spriteName = "LanguageDefaultedToEnglish";
        }
        else if (checkPoint.messageAuthor == Author.King)
        {
            this.conversationImage.spriteName = "Reporter_showTimeButton";
        }
        else if (checkPoint.messageAuthor == Author.King)
        {
            this.conversationImage.spriteName = "K5";
        }

        if (checkPoint.checkPointMessageId != null && checkPoint.checkPointMessageId != string.Empty)
        {
            this.conversationText.text = LocalizationManager.GetTranslation(checkPoint.checkPointMessageId);
        }
        else
        {
            string str = LocalizationManager.GetTranslation(checkPoint.checkPointStartMessage);
            if (str != null && str != string.Empty)
            {
                this.conversationText.text = str;
            }
            else
            {
                this.conversationText.text = checkPoint.checkPointStartMessage;
            }
        }

        if (!this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = true;
        }

        this.thisTransform.localPosition = Vector3.right * positionIndex * conversationGap;
        this.thisTransform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Writes false in both later stages.
    /// </summary>
    public void FastForwardText7()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = false;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = false;
        }
    }

    /// <summary>
    /// Mixed variant: it marks the checkpoint triggered when another conversation follows, but
    /// switches the skip prompt off otherwise.
    /// </summary>
    public void FastForwardText8()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = true;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = false;
        }
    }

    /// <summary>
    /// Mixed the other way: it clears the checkpoint flag when a conversation follows, but turns
    /// the skip prompt on otherwise.
    /// </summary>
    public void FastForwardText9()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = false;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = true;
        }
    }

    /// <summary>
    /// Forwards to FastForwardText10 with the typewriter already disabled.
    /// </summary>
    public void TypeWriterFinish6()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = false;
            this.FastForwardText10();
        }
    }

    /// <summary>
    /// Forwards to FastForwardText, the same target as TypeWriterFinish.
    /// </summary>
    public void TypeWriterFinish7()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = false;
            this.FastForwardText();
        }
    }

    /// <summary>
    /// Called by TypeWriterFinish6 and TypeWriterFinish8. It writes false in both later stages.
    /// </summary>
    public void FastForwardText10()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = false;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = false;
        }
    }

    /// <summary>
    /// Writes false in both later stages.
    /// </summary>
    public void FastForwardText11()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = false;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = false;
        }
    }

    /// <summary>
    /// Called by TypeWriterFinish and TypeWriterFinish7. Both later stages write true.
    /// </summary>
    public void FastForwardText()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = true;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = true;
        }
    }

    /// <summary>
    /// Writes false in both later stages.
    /// </summary>
    public void FastForwardText12()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = false;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = false;
        }
    }

    /// <summary>
    /// Clears the checkpoint flag when a conversation follows; otherwise it turns the skip prompt
    /// on.
    /// </summary>
    public void FastForwardText13()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = false;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = true;
        }
    }

    /// <summary>
    /// Writes false in both later stages.
    /// </summary>
    public void FastForwardText14()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = false;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = false;
        }
    }

    /// <summary>
    /// Forwards to FastForwardText10, like TypeWriterFinish6.
    /// </summary>
    public void TypeWriterFinish8()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = false;
            this.FastForwardText10();
        }
    }

    /// <summary>
    /// Called by TypeWriterFinish3 and TypeWriterFinish4. It writes false in both later stages.
    /// </summary>
    public void FastForwardText15()
    {
        if (this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.Finish();
        }
        else if (GamePlayManager.manager.IsNextCheckPointAConversation())
        {
            this.linkedCheckPoint.isTriggered = false;
        }
        else
        {
            GameManager.manager.tapToSkipConversationText.enabled = false;
        }
    }

    /// <summary>
    /// The sprite changes for None, King and Pirate only. The text, typewriter and position steps
    /// match the other variants.
    /// </summary>
    public void UpdateConversation7(CheckPoint checkPoint, int positionIndex)
    {
        this.linkedCheckPoint = checkPoint;
        this.positionIndex = positionIndex;
        if (checkPoint.messageAuthor == Author.None)
        {
            this.conversationImage.spriteName = "7";
        }
        else if (checkPoint.messageAuthor == Author.King)
        {
            this.conversationImage.spriteName = "_LinearWhite";
        }
        else if (checkPoint.messageAuthor == Author.Pirate)
        {
            this.conversationImage.spriteName = "MB/_HEADING_CONQUEROILWELL";
        }

        if (checkPoint.checkPointMessageId != null && checkPoint.checkPointMessageId != string.Empty)
        {
            this.conversationText.text = LocalizationManager.GetTranslation(checkPoint.checkPointMessageId);
        }
        else
        {
            string str = LocalizationManager.GetTranslation(checkPoint.checkPointStartMessage);
            if (str != null && str != string.Empty)
            {
                this.conversationText.text = str;
            }
            else
            {
                this.conversationText.text = checkPoint.checkPointStartMessage;
            }
        }

        if (!this.thisTypeWriter.enabled)
        {
            this.thisTypeWriter.enabled = true;
        }

        // For example, positionIndex 1 places the holder at (-200, 0, 0) with identity rotation.
        this.thisTransform.localPosition = Vector3.right * positionIndex * conversationGap;
        this.thisTransform.localRotation = Quaternion.identity;
    }
}
