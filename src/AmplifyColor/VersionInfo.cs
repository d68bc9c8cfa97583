/*
 * Records a three-part major/minor/release version that Unity can serialize, and turns it into
 * strings, a packed number, weighted sums and version checks. Instances come only from the private
 * constructors. The parameterless one takes the build constants, and the other backs the static
 * factories that return fixed versions. ToString and every Format method append the shared static
 * suffixes, so changing either suffix changes every string the type produces. The checks and sums
 * read the stored fields directly, so they reflect whatever values an instance holds, not the
 * constants.
 */
using UnityEngine;

namespace AmplifyColor
{
	[System.Serializable]
	public class VersionInfo
	{
		/// <summary>
		/// Build version constants. The parameterless constructor copies them into the fields, so
		/// ToString on a default instance gives 1.6.6 followed by the suffixes.
		/// </summary>
		public const byte Major = 1;
		public const byte Minor = 6;
		public const byte Release = 6;

		/// <summary>
		/// These are static and not read-only, so every instance shares them. Being static, they
		/// are not stored with the serialized fields. Every string method appends them after its
		/// main text.
		/// </summary>
		private static string StageSuffix = "_dev002";
		private static string TrialSuffix = string.Empty;

		/// <summary>
		/// The stored parts are int, although the constants and the constructor use byte, so a
		/// deserialized value is not limited to 0–255.
		/// </summary>
		[SerializeField]
		private int m_major;

		[SerializeField]
		private int m_minor;

		[SerializeField]
		private int m_release;

		/// <summary>
		/// Private, so only the static factories below can call it.
		/// </summary>
		private VersionInfo( byte major, byte minor, byte release )
		{
			m_major = major;
			m_minor = minor;
			m_release = release;
		}


		/// <summary>
		/// Fills the fields from the constants, so a default-built instance is 1.6.6.
		/// </summary>
		private VersionInfo()
		{
			m_major = Major;
			m_minor = Minor;
			m_release = Release;
		}

		/// <summary>
		/// Packs the parts as major*100 + minor*10 + release. For 1.6.6 that is 100 + 60 + 6 = 166.
		/// </summary>
		public int Number { get { return m_major * 100 + m_minor * 10 + m_release; } }

		public override string ToString()
		{
			return string.Format( "{0}.{1}.{2}", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix;
		}

		/// <summary>
		/// The format text has no placeholders, so string.Format ignores the three version
		/// arguments. The result is just the literal followed by the two suffixes, and the same
		/// holds for every instance Format method down to FormatSavedDataHint.
		/// </summary>
		public virtual string FormatQuote() { return string.Format( "\"", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatMathTempChild() { return string.Format( "Math3d_TempChild", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatDot() { return string.Format( ".", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatJoinedRoomMessage() { return string.Format( "DemoAnimator/Launcher: OnJoinedRoom() called by PUN. Now this client is in a room.\nFrom here on, your game would be running. For reference, all callbacks are listed in enum: PhotonNetworkingMessage", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatPrefabHint() { return string.Format( ". Verify the Prefab is in a Resources folder (and not in a subfolder)", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatPlaceholderKey() { return string.Format( "PHJOBJKFMGG", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatNorwegian() { return string.Format( "Norwegian/Nynorsk", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatSpace() { return string.Format( " ", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatConcrete() { return string.Format( "Concrete", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatDoJump() { return string.Format( "DoJump", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatHealthbar() { return string.Format( "healthbar_medium_empty", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatClosed() { return string.Format( "closed", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatGeorgian() { return string.Format( "Georgian", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatRotateCamera() { return string.Format( "Rotate Camera", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }
		public virtual string FormatSavedDataHint() { return string.Format( "[I2Loc] Using Saved (PlayerPref) data in 'I2Source_", m_major, m_minor, m_release ) + StageSuffix + TrialSuffix; }

		/// <summary>
		/// Formats fixed numbers rather than an instance, giving 1.6.6 plus the suffixes. This
		/// matches the constants only while they stay 1, 6 and 6.
		/// </summary>
		public static string FormatCurrentVersion() { return string.Format( "{0}.{1}.{2}", 1, 6, 6 ) + StageSuffix + TrialSuffix; }
		/// <summary>
		/// As with the instance methods, this literal has no placeholders, so the numbers passed
		/// are ignored; the same holds for the static methods that follow, except
		/// FormatLocalPlayerError.
		/// </summary>
		public static string FormatStart() { return string.Format( "Start", 1, 6, 0 ) + StageSuffix + TrialSuffix; }
		public static string FormatSubmarineIcon() { return string.Format( "submarine_icon", 0, 4, 4 ) + StageSuffix + TrialSuffix; }
		public static string FormatDirection() { return string.Format( "Direction", 1, 2, 1 ) + StageSuffix + TrialSuffix; }
		public static string FormatUnableToConvert() { return string.Format( "Unable to convert ", 0, 8, 7 ) + StageSuffix + TrialSuffix; }
		public static string FormatWaterWarning() { return string.Format( "High Quality Water not recommended on this device", 0, 1, 7 ) + StageSuffix + TrialSuffix; }
		public static string FormatClipRange() { return string.Format( "_ClipRange2", 0, 6, 0 ) + StageSuffix + TrialSuffix; }
		/// <summary>
		/// Here the text has placeholders. {0}, {1} and {2} become 0, 4 and 3, giving "LocalPlayer:
		/// 0 mActors==null: 4 newID: 3" before the suffixes.
		/// </summary>
		public static string FormatLocalPlayerError() { return string.Format( "LocalPlayer is null or not in mActors! LocalPlayer: {0} mActors==null: {1} newID: {2}", 0, 4, 3 ) + StageSuffix + TrialSuffix; }
		public static string FormatMissingScripts() { return string.Format( "ERROR You have missing MonoBehaviours on your gameobjects!", 1, 3, 6 ) + StageSuffix + TrialSuffix; }
		public static string FormatUserDataHint() { return string.Format( "Put user date here like his account to know which user is playing on this device", 0, 5, 2 ) + StageSuffix + TrialSuffix; }
		public static string FormatCharacterAdmiral() { return string.Format( "Character_Admiral", 1, 8, 1 ) + StageSuffix + TrialSuffix; }

		/// <summary>
		/// Checks for an exact match on all three parts, so 1.3.5 gives true and 1.3.6 gives false.
		/// A null info throws NullReferenceException, as in every check here.
		/// </summary>
		public static bool IsV1_3_5(VersionInfo info) => (info.m_major == 1 && info.m_minor == 3 && 5 == info.m_release);
		/// <summary>
		/// Returns true unless major and minor are 1.8 while release differs. For example, 1.8.2
		/// and 2.0.0 give true, and 1.8.5 gives false. Each IsNotOtherPatchOf check follows this
		/// pattern with its own numbers.
		/// </summary>
		public static bool IsNotOtherPatchOf1_8_2(VersionInfo info) => (info.m_major != 1 || info.m_minor != 8 || 2 == info.m_release);
		public static bool IsNotOtherPatchOf0_1_1(VersionInfo info) => (info.m_major != 0 || info.m_minor != 1 || 1 == info.m_release);
		public static bool IsNotOtherPatchOf0_2_2(VersionInfo info) => (info.m_major != 0 || info.m_minor != 2 || 2 == info.m_release);
		public static bool IsNotOtherPatchOf0_2_1(VersionInfo info) => (info.m_major != 0 || info.m_minor != 2 || 1 == info.m_release);
		public static bool IsV0_0_3(VersionInfo info) => (info.m_major == 0 && info.m_minor == 0 && 3 == info.m_release);
		public static bool IsV1_6_6(VersionInfo info) => (info.m_major == 1 && info.m_minor == 6 && 6 == info.m_release);
		public static bool IsNotOtherPatchOf0_3_0(VersionInfo info) => (info.m_major != 0 || info.m_minor != 3 || 0 == info.m_release);
		public static bool IsV1_3_3(VersionInfo info) => (info.m_major == 1 && info.m_minor == 3 && 3 == info.m_release);
		public static bool IsNotOtherPatchOf1_7_7(VersionInfo info) => (info.m_major != 1 || info.m_minor != 7 || 7 == info.m_release);
		/// <summary>
		/// Release always has weight 1 in these sums. For 1.6.6 this gives 63 + 222 + 6 = 291.
		/// </summary>
		public int WeightedSum63_37 { get { return m_major * 63 + m_minor * 37 + m_release; } }
		/// <summary>
		/// With a negative minor weight, 1.6.6 gives 64 - 462 + 6 = -392.
		/// </summary>
		public int WeightedSum64_Neg77 { get { return m_major * 64 + m_minor * -77 + m_release; } }


		/// <summary>
		/// Each factory call returns a new instance, so two calls give equal fields but different
		/// references. Equals is not overridden, so == compares references.
		/// </summary>
		public static VersionInfo V1_3_6() { return new VersionInfo( 1, 3, 6 ); }
		public static VersionInfo V0_8_8() { return new VersionInfo( 0, 8, 8 ); }
		/// <summary>
		/// For 1.6.6: -2 - 378 + 6 = -374.
		/// </summary>
		public int WeightedSumNeg2_Neg63 { get { return m_major * -2 + m_minor * -63 + m_release; } }
		public static VersionInfo V1_3_2() { return new VersionInfo( 1, 3, 2 ); }
		public static VersionInfo V1_3_3() { return new VersionInfo( 1, 3, 3 ); }
		/// <summary>
		/// For 1.6.6: 6 - 546 + 6 = -534.
		/// </summary>
		public int WeightedSum6_Neg91 { get { return m_major * 6 + m_minor * -91 + m_release; } }
		public static VersionInfo V0_2_0() { return new VersionInfo( 0, 2, 0 ); }
		/// <summary>
		/// For 1.6.6: -20 - 24 + 6 = -38.
		/// </summary>
		public int WeightedSumNeg20_Neg4 { get { return m_major * -20 + m_minor * -4 + m_release; } }
		public static VersionInfo V1_0_1() { return new VersionInfo( 1, 0, 1 ); }
		/// <summary>
		/// Gives the same fields as V1_0_1, but each call makes a separate instance.
		/// </summary>
		public static VersionInfo Create1_0_1() { return new VersionInfo( 1, 0, 1 ); }
		public static VersionInfo V1_3_0() { return new VersionInfo( 1, 3, 0 ); }
		public static VersionInfo V0_5_5() { return new VersionInfo( 0, 5, 5 ); }
		public static VersionInfo V1_6_6() { return new VersionInfo( 1, 6, 6 ); }
		/// <summary>
		/// For 1.6.6: 40 - 24 + 6 = 22.
		/// </summary>
		public int WeightedSum40_Neg4 { get { return m_major * 40 + m_minor * -4 + m_release; } }
		public static VersionInfo V0_6_6() { return new VersionInfo( 0, 6, 6 ); }
		public static VersionInfo V0_7_3() { return new VersionInfo( 0, 7, 3 ); }
		public static VersionInfo V1_7_2() { return new VersionInfo( 1, 7, 2 ); }
		public static VersionInfo V0_5_2() { return new VersionInfo( 0, 5, 2 ); }
		public static VersionInfo V1_0_0() { return new VersionInfo( 1, 0, 0 ); }
		public static VersionInfo V0_0_3() { return new VersionInfo( 0, 0, 3 ); }
		/// <summary>
		/// For 1.6.6: 2 - 414 + 6 = -406.
		/// </summary>
		public int WeightedSum2_Neg69 { get { return m_major * 2 + m_minor * -69 + m_release; } }
		public static VersionInfo V0_8_6() { return new VersionInfo( 0, 8, 6 ); }
		public static VersionInfo V1_4_0() { return new VersionInfo( 1, 4, 0 ); }
		public static VersionInfo V0_4_5() { return new VersionInfo( 0, 4, 5 ); }
		public static VersionInfo V1_3_8() { return new VersionInfo( 1, 3, 8 ); }
		public static VersionInfo V1_5_7() { return new VersionInfo( 1, 5, 7 ); }
		public static VersionInfo V0_4_3() { return new VersionInfo( 0, 4, 3 ); }
		/// <summary>
		/// Builds the same 1.3.3 as V1_3_3, as a new instance.
		/// </summary>
		public static VersionInfo Create1_3_3() { return new VersionInfo( 1, 3, 3 ); }
	}
}
