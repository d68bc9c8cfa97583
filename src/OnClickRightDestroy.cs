/*
 * Gives a Unity component a set of callbacks, each of which writes one fixed message to the Unity
 * console and then asks Photon to destroy the game object the component is attached to. Nothing is
 * shared between the methods, and none of them depends on another having run first.
 */
using UnityEngine;

/// <summary>
/// Each public method takes no arguments and returns nothing, so any of them can be bound as a
/// callback. All of them log one fixed text, then pass this component's own game object to
/// PhotonNetwork.Destroy. The texts are the only difference between them.
/// </summary>
public class OnClickRightDestroy : MonoBehaviour
{
		/// <summary>
		/// Every method logs first and destroys second, so the console line shows which callback
		/// started the removal of the object.
		/// </summary>
		public void DestroyGermanSwitzerland ()
		{
				Debug.Log ("German/Switzerland");
				// base.gameObject is the object this component sits on, so the whole object goes,
				// with this component and its children, and not just the script.
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyJsonQuotes ()
		{
				Debug.Log ("JSON Parse: Quotation marks seems to be messed up.");
				PhotonNetwork.Destroy (base.gameObject);
		}

		/// <summary>
		/// This method is named for a press rather than with a Destroy prefix, but its body works
		/// the same as the rest.
		/// </summary>
		public void OnPressRight ()
		{
				Debug.Log ("RightClick Destroy");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyNoArguments ()
		{
				Debug.Log ("no arguments");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyLocalizationEntry ()
		{
				// The escaped single quote and the trailing newline are logged as they are, so the
				// console line begins with a quote character and ends with a line break.
				Debug.Log ("\' to the Localization dictionary.\n");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyCategory ()
		{
				Debug.Log ("[i2category]");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyNuke ()
		{
				Debug.Log ("NUKE");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyOilTanker ()
		{
				Debug.Log ("com.examplestudio.navalgame.fuelship");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyUrdu ()
		{
				Debug.Log ("ur");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyLauncherDisconnected ()
		{
				Debug.Log ("DemoAnimator/Launcher:Disconnected");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyJsonQuotesAgain ()
		{
				// This logs exactly the same text as DestroyJsonQuotes, so the console output
				// alone cannot tell the two callbacks apart.
				Debug.Log ("JSON Parse: Quotation marks seems to be messed up.");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroySprite ()
		{
				Debug.Log ("Sprite");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyNotSubscribed ()
		{
				Debug.Log ("\' because you are currently not subscribed to it.");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyTestLogError ()
		{
				Debug.Log ("Test LogError ");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyChatDashboard ()
		{
				// The web address is only written to the log as text; nothing is opened or
				// fetched.
				Debug.Log ("https://www.photonengine.com/en/Dashboard/Chat");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyJoinRandom ()
		{
				Debug.Log ("JoinRandom");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyMissingLoader ()
		{
				// The Unity console renders these rich-text tags as red bold text, while a plain
				// log file keeps the tags literally.
				Debug.Log ("<Color=Red><b>Missing</b></Color> loaderAnime Reference.");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyMetal ()
		{
				Debug.Log ("Metal");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyPrefix ()
		{
				Debug.Log (", our prefix is ");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyCause ()
		{
				Debug.Log ("Cause: ");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyDragOut ()
		{
				Debug.Log ("OnDragOut");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyZeroFormat ()
		{
				// This string is logged as literal text and is not used as a number format.
				Debug.Log ("0.000");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyOn ()
		{
				Debug.Log ("\' on ");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyYellowLight ()
		{
				Debug.Log ("_YellowLight");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyBack ()
		{
				Debug.Log ("Back");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyDutch ()
		{
				Debug.Log ("nl");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyLut ()
		{
				Debug.Log ("[AmplifyColor] Lut ");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyNickName ()
		{
				Debug.Log ("NickName");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyPlayerMove ()
		{
				Debug.Log ("OnPlayerMove: ");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyStatsOn ()
		{
				Debug.Log ("stats on");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyIllegalGroup ()
		{
				// Like several other messages here, this text ends in a colon and space, but
				// nothing is appended, so the logged line stops there.
				Debug.Log ("Error: PhotonNetwork.SetInterestGroups was called with an illegal group number: ");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyNs ()
		{
				Debug.Log ("ns");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroySpace ()
		{
				// This logs a single space, which shows up as a line that looks empty in the
				// console.
				Debug.Log (" ");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyNotConnected ()
		{
				Debug.Log ("Subscribe called while not connected to front end server.");
				PhotonNetwork.Destroy (base.gameObject);
		}

		public void DestroyJoinTeam ()
		{
				Debug.Log ("JoinTeam was called in state: ");
				PhotonNetwork.Destroy (base.gameObject);
		}

}
