/*
 * Keeps one lazily created CoroutineManager component on a code-created GameObject and hands it
 * out through many static factory methods and the Instance property. All of them read and write
 * the single static mInstance, so whichever entry point runs first while it is null decides the
 * GameObject's name and hide flags. Every later call, through any entry point, returns that same
 * component unchanged. Unity overloads == so that a destroyed object compares equal to null, which
 * means destroying the host makes the next call build a fresh one. Being a MonoBehaviour on a live
 * GameObject, the component can host coroutines started on it.
 */
using UnityEngine;

namespace I2.Loc
{
	/// <summary>
	/// Declares no instance members; its only state is the static reference at the bottom, so every
	/// caller shares one component.
	/// </summary>
	public class CoroutineManager : MonoBehaviour
	{
		/// <summary>
		/// Every factory follows this flow. On the first call mInstance is null, so a GameObject
		/// named by the literal is made, flags are added, and the new component is stored. On a
		/// second call, even one through GetOrCreateT, the stored component comes back and nothing
		/// is created.
		/// </summary>
		public static CoroutineManager GetOrCreateCharacterAdmiral()
		{
			// Because of Unity's overloaded equality, this is also true after the host GameObject
			// has been destroyed, not only before first use.
			if (mInstance == null)
			{
				GameObject go = new GameObject("Character_Admiral");
				// OR-ing keeps any flags the new object already has and adds these; they are
				// applied only when this call is the one that creates the host.
				go.hideFlags = go.hideFlags | (HideFlags)84;
				// Storing the component before returning is what makes every later call, through
				// any entry point, skip creation.
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateUpdateMode()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("updateMode");
				// Same flow as GetOrCreateCharacterAdmiral; only the GameObject name and flag
				// value differ, and neither has any effect if mInstance already exists.
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-7));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateD2()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("D2");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-98));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateParenthesis()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject(" (");
				// Uses the same flag value as GetOrCreateD2; the two differ only in the name given
				// to a newly created host.
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-98));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateOilWellDefender()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("OilWellDefender");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-70));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateUnderWaterExplosionEffect()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("UnderWaterExplosionEffect");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-117));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateSoftClip()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject(" (SoftClip)");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-38));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateCzech()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("Czech");
				go.hideFlags = go.hideFlags | (HideFlags)104;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateOwnershipRequest()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("Ev OwnershipRequest ");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-20));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateM()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("m:");
				// These named flags hide the object from the Hierarchy, hide it from the Inspector
				// and block editing, but include no DontSave bits, so they do not keep the object
				// out of saving the way Instance's flags do.
				go.hideFlags = go.hideFlags | HideFlags.HideInHierarchy | HideFlags.HideInInspector | HideFlags.NotEditable;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateT()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("t");
				go.hideFlags = go.hideFlags | (HideFlags)104;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateConnectError()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("Can't connect: Loading settings failed. ServerSettings asset must be in any 'Resources' folder as: PhotonServerSettings");
				// Hidden from the Hierarchy, not saved into builds, and kept when unused assets
				// are unloaded; unlike HideAndDontSave, editing is not blocked and editor saving
				// is not excluded.
				go.hideFlags = go.hideFlags | HideFlags.HideInHierarchy | HideFlags.DontSaveInBuild | HideFlags.DontUnloadUnusedAsset;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreatePlus()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject(":   +");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-84));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateAutoRotateWeapon()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("AutoRotate Weapon");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-104));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateRespawn()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject(" respawn: ");
				// Adds HideInHierarchy, NotEditable and DontUnloadUnusedAsset, without either of
				// the DontSaveInEditor or DontSaveInBuild bits.
				go.hideFlags = go.hideFlags | HideFlags.HideInHierarchy | HideFlags.NotEditable | HideFlags.DontUnloadUnusedAsset;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateColon()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject(": ");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-65));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateDocumentation()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("http://docs.example/UCP/Documentation/traffic-light-system/");
				go.hideFlags = go.hideFlags | (HideFlags)110;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateHorizontal()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("Horizontal");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-6));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateBlendCacheLut()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("BlendCacheLut");
				go.hideFlags = go.hideFlags | (HideFlags)72;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateQuotedFormat()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("#{0:00} '{1}'{2} {3}");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-69));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateKorean()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("Korean");
				go.hideFlags = go.hideFlags | (HideFlags)72;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateInstantiationDelegate()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("Using my own instantiation delegate on prefab '");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-6));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateBeam()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("Beam");
				// Only saving and unloading flags are added, so a host created here stays visible
				// in the Hierarchy.
				go.hideFlags = go.hideFlags | HideFlags.DontSaveInBuild | HideFlags.DontUnloadUnusedAsset;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateDemoScene()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("DemoRPS-Scene");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-78));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateJoinRoom()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("OpJoinRoom()");
				go.hideFlags = go.hideFlags | (HideFlags)94;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateScore()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject(" Score: ");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-46));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateMinus()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("[-]");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-123));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateBoolean()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("System.Boolean");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-20));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateMP2()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("400 MP2");
				go.hideFlags = go.hideFlags | (HideFlags)95;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateEnglish()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("en");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-7));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateFormat()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("#{0:00}{1}{2}");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-2));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateA()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("A");
				// DontSave plus HideInHierarchy keeps the object out of saving and hides it but
				// leaves it editable, which is what separates this from the HideAndDontSave used
				// by Instance.
				go.hideFlags = go.hideFlags | HideFlags.DontSave | HideFlags.HideInHierarchy;
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateRomanian()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("ro");
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-106));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		public static CoroutineManager GetOrCreateQuechua()
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("Quechua/Bolivia");
				// Like every other factory, this returns a stored instance untouched, so its name
				// and flags take effect only on first creation.
				go.hideFlags = go.hideFlags | unchecked((HideFlags)(-21));
				mInstance = go.AddComponent<CoroutineManager>();
			}

			return mInstance;
		}
		/// <summary>
		/// Property entry point with the same null-check-then-create flow; it shares the field with
		/// the factories, so it may return a host that one of them created under another name and
		/// with other flags.
		/// </summary>
		public static CoroutineManager Instance
		{
			get
			{
				if (mInstance == null)
				{
					GameObject go = new GameObject("GoogleTranslation");
					// HideAndDontSave hides the object, blocks editing, keeps it out of saved
					// scenes and builds, and keeps it from being unloaded as unused.
					go.hideFlags = go.hideFlags | HideFlags.HideAndDontSave;
					mInstance = go.AddComponent<CoroutineManager>();
				}

				return mInstance;
			}
		}

		/// <summary>
		/// The single shared host reference. It is assigned only inside the accessors above, and
		/// each of them reads it first.
		/// </summary>
		private static CoroutineManager mInstance;
	}
}
