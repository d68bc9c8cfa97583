/*
 * Provides parameterless methods that each rewrite the shared Localize.MainTranslation text in
 * place. When that text is non-empty, every occurrence of one fixed literal is replaced with the
 * translation that LocalizationManager.GetTermTranslation returns for one fixed term. The class
 * holds no state of its own, so the result depends only on the current text and on which methods
 * run and in what order.
 */
using UnityEngine;

namespace I2.Loc
{
    public class CallbackNotification : MonoBehaviour
	{
        public void ReplaceRejectingToPass()
        {
            // Null or empty text is left untouched, which also keeps Replace from being called on
            // null.
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("French/Luxembourg");
            // Example: "You are rejecting to pass" becomes "You are " followed by the translation
            // of French/Luxembourg. If the translation is null, string.Replace deletes each
            // occurrence instead.
            Localize.MainTranslation = Localize.MainTranslation.Replace("rejecting to pass", term);
        }

        public void OnModifyLocalization()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("Color/Red");
            Localize.MainTranslation = Localize.MainTranslation.Replace("{PLAYER_COLOR}", term);
        }

        public void ReplaceGC800()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("Data Restoration");
            Localize.MainTranslation = Localize.MainTranslation.Replace("GC800", term);
        }

        public void ReplaceLanguageNotFound()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("DemoFriends-Scene");
            // The literal includes its trailing colon and space, so text without that exact
            // spacing is not matched.
            Localize.MainTranslation = Localize.MainTranslation.Replace("Language not found: ", term);
        }

        public void ReplaceSwitchOffWithChat()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("Chat");
            // This method and ReplaceSwitchOffWithPool both target "switch_off". Whichever runs
            // first consumes every occurrence, so the second finds nothing unless the inserted
            // translation contains that literal again.
            Localize.MainTranslation = Localize.MainTranslation.Replace("switch_off", term);
        }

        public void ReplaceSwitchOffWithPool()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("Delegate ran for pool ");
            // Only has an effect if ReplaceSwitchOffWithChat has not already replaced the same
            // literal.
            Localize.MainTranslation = Localize.MainTranslation.Replace("switch_off", term);
        }

        public void ReplaceHiddenPrefix()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("CreateRoom failed. Client is not on Master Server or not yet ready to call operations. Wait for callback: OnJoinedLobby or OnConnectedToMaster.");
            Localize.MainTranslation = Localize.MainTranslation.Replace("Hidden/", term);
        }

        public void ReplaceConnectingMessage()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation(")\n");
            // Matching is ordinal and case-sensitive, so the whole message, including the ellipsis
            // spacing, must appear exactly.
            Localize.MainTranslation = Localize.MainTranslation.Replace("Connecting to Multiplayer Server ...", term);
        }

        public void ReplaceSettingsError()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("T628 MP4");
            // The full sentence must match character for character; any difference in wording or
            // punctuation leaves the text unchanged.
            Localize.MainTranslation = Localize.MainTranslation.Replace("Can't connect: Loading settings failed. ServerSettings asset must be in any 'Resources' folder as: PhotonServerSettings", term);
        }

        public void ReplaceRpgMovementScene()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("true");
            Localize.MainTranslation = Localize.MainTranslation.Replace("DemoRPGMovement-Scene", term);
        }

        public void ReplaceFire2()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("MecanimAnimations");
            Localize.MainTranslation = Localize.MainTranslation.Replace("Fire2", term);
        }

        public void ReplaceIntel()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("version=");
            Localize.MainTranslation = Localize.MainTranslation.Replace("Intel", term);
        }

        public void ReplaceSeparator()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation(" users are online in ");
            // Every comma followed by a space is replaced. For example, "a, b, c" becomes a, then
            // the translation, then b, then the translation, then c.
            Localize.MainTranslation = Localize.MainTranslation.Replace(", ", term);
        }

        public void ReplacePlayerIndexes()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("");
            Localize.MainTranslation = Localize.MainTranslation.Replace("PlayerIndexes", term);
        }

        public void ReplaceGroundShortExplosion()
        {
            if (string.IsNullOrEmpty(Localize.MainTranslation))
                return;

            string term = global::I2.Loc.LocalizationManager.GetTermTranslation("ar");
            // The literal is matched case-sensitively, so "ground short explosion" in lower case
            // is left alone.
            Localize.MainTranslation = Localize.MainTranslation.Replace("Ground Short Explosion", term);
        }
    }
}
