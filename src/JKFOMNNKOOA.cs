/*
 * Static helpers with no shared state, grouped by kind. Destroy helpers remove a Unity object at
 * once outside play mode and at the end of the frame in play mode. The bool wrappers check for
 * null first and report whether a destroy was requested. Predicates map a TFTree.NOJAHMFKDBG mode
 * to a flag, several of them picking out the CullNear variants. Random-point helpers scatter
 * positions over a horizontal disc, string helpers prefix a message for Debug.Log, and the other
 * methods are empty or return a fixed value.
 */
using UnityEngine;
public class JKFOMNNKOOA       {
	/// <summary>
	/// Object.Destroy cannot be used in edit mode, so DestroyImmediate is used when the player is
	/// not running. In play mode Destroy defers removal to the end of the current frame, so the
	/// target can still be reached for the rest of this frame.
	/// </summary>
	public static void KEECGOEPFDP(UnityEngine.Object target) {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }

    /// <summary>
    /// Has an empty body, so calling it has no effect.
    /// </summary>
    public static void IAANBGGDKDN () {}

	/// <summary>
	/// Returns true for every mode: the four listed cases return true, and so does the default.
	/// </summary>
	public static bool PIAHMPFNMLK( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return true;
		case TFTree.NOJAHMFKDBG.BillboardCylindrical:
		case TFTree.NOJAHMFKDBG.Mesh:
		case TFTree.NOJAHMFKDBG.BillboardAtlasCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCullNear:
			return true;
		}
	}

	/// <summary>
	/// The prefix is joined with no separator, so the message text follows the fixed prefix
	/// directly in the log line.
	/// </summary>
	public static void EALIFEFPGAH ( string message)
	{
		Debug.Log ("Metal" + message);
	}
	
	/// <summary>
	/// The message is ignored and only obj decides the result. Unity's overloaded == makes an
	/// object that has already been destroyed compare equal to null, just like a real null
	/// reference.
	/// </summary>
	public static bool OAPECDFEACK ( string message , UnityEngine.Object obj)
	{
		return obj == null;
	}

	/// <summary>
	/// Ignores mode and always returns true.
	/// </summary>
	public static bool LDHJCAOLILN( TFTree.NOJAHMFKDBG mode) {
		return true;
	}
	
	/// <summary>
	/// A null or already destroyed target returns false and nothing happens. Otherwise KEECGOEPFDP
	/// is called and the result is true. In play mode a true result does not mean the object is
	/// gone yet, because Destroy waits until frame end.
	/// </summary>
	public static bool BEDCMKCPOLG ( UnityEngine.Object target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            KEECGOEPFDP(target);
        }
        return retVal;
    }

	/// <summary>
	/// Every path returns true, whether a listed case or the default.
	/// </summary>
	public static bool NGEINFLPPCN( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return true;
		case TFTree.NOJAHMFKDBG.BillboardAtlas:
		case TFTree.NOJAHMFKDBG.BillboardCullNear:
			return true;
		}
	}
	
	/// <summary>
	/// Empty body; both arguments are ignored.
	/// </summary>
	public static void DEHLHKBFCBC ( string message , float value)
	{}
	
	public static void MEEJLNBJPLI ()
	{}
	
	/// <summary>
	/// Empty body; the message and all three integers are ignored.
	/// </summary>
	public static void EMCFHPDHNIE ( string message , int    first , int second , int third)
	{}
	
	/// <summary>
	/// Uses the same null guard as BEDCMKCPOLG and also destroys through KEECGOEPFDP.
	/// </summary>
	public static bool KMOPPPGEDNB ( UnityEngine.Object target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            KEECGOEPFDP(target);
        }
        return retVal;
    }
	
	public static void GDIOLJMIIJJ ( string message , float value)
	{}

	/// <summary>
	/// Ignores mode and always returns true.
	/// </summary>
	public static bool MEBKHFPFBAL( TFTree.NOJAHMFKDBG mode) {
		return true;
	}
	
	public static void GMOPIFDADCA ( string message , float value)
	{}
	
	/// <summary>
	/// The message is appended straight after a fixed prefix and written with Debug.Log.
	/// </summary>
	public static void IDEJFICCMEA ( string message)
	{
		Debug.Log ("EnemyWatersSavedGame" + message);
	}
	
	public static void MFJLBCDHGIM ()
	{}
	
	/// <summary>
	/// Chooses DestroyImmediate or Destroy by play state, like KEECGOEPFDP.
	/// </summary>
	public static void LPBDKGIDGEL ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
	public static void ACIKEOELOKN ( string message , float value)
	{}

	public static void CDPJKMBNLGE ( UnityEngine.Object target)
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
	public static void EOIFOLPMHNF ()
	{}
	
	public static void DAFECKNAPKP ()
	{}
	
	/// <summary>
	/// Destroys through JILIDONCBMM, which is declared further down and uses the same play-state
	/// branch.
	/// </summary>
	public static bool GBLAHADPMDB ( UnityEngine.Object target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            JILIDONCBMM(target);
        }
        return retVal;
    }
	
	/// <summary>
	/// Both strings are ignored, and the result is always true.
	/// </summary>
	public static bool GIMJDALCNPJ ( string message , string other)
	{
		return true;
	}
	
	public static void GNJANLCCPAH ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }

	/// <summary>
	/// Returns true for every mode, because the listed cases and the default agree.
	/// </summary>
	public static bool PINEBMIKEMC( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return true;
		case TFTree.NOJAHMFKDBG.BillboardAtlas:
		case TFTree.NOJAHMFKDBG.MeshCullNear:
			return true;
		}
	}

	public static void IPMPBLDAEOJ ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
	public static void KHLOAFNNPLD ( string message , int    first , int second , int third)
	{}

	/// <summary>
	/// Both comparisons test the same value, so only BillboardAtlas gives false. Every other mode,
	/// including BillboardAtlasCullNear, gives true.
	/// </summary>
	public static bool KPCCKHOCHMC( TFTree.NOJAHMFKDBG mode) {
		return mode != TFTree.NOJAHMFKDBG.BillboardAtlas && mode != TFTree.NOJAHMFKDBG.BillboardAtlas;
	}

	/// <summary>
	/// True only for BillboardAtlas and BillboardAtlasCullNear; any other mode falls to the default
	/// and gives false.
	/// </summary>
	public static bool AJGHBAIAGJF( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return false;
		case TFTree.NOJAHMFKDBG.BillboardAtlas:
		case TFTree.NOJAHMFKDBG.BillboardAtlasCullNear:
			return true;
		}
	}

	/// <summary>
	/// Takes a Transform but destroys its whole GameObject, so sibling components and child objects
	/// go with it. A null Transform returns false and changes nothing.
	/// </summary>
	public static bool NKKFEHMBNEL ( UnityEngine.Transform target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            KEECGOEPFDP(target.gameObject);
        }
        return retVal;
    }

	/// <summary>
	/// Both strings are ignored, and the result is always false.
	/// </summary>
	public static bool OIMDFNOHJNM( string message , string other)
	{
		return false;
	}

	/// <summary>
	/// Returns true for every mode.
	/// </summary>
	public static bool CBFIOHLBFGM( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return true;
		case TFTree.NOJAHMFKDBG.BillboardAtlas:
		case TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear:
			return true;
		}
	}

	public static void EMLAEKHEFCH ()
	{}
	
	/// <summary>
	/// Chooses between immediate and deferred destruction by Application.isPlaying.
	/// </summary>
	public static void NOPGNIAICPH ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
		/// <summary>
		/// Logs the message after a fixed prefix, with no space in between.
		/// </summary>
		public static void JBKNICMJCCC ( string message)
	{
		Debug.Log ("F6" + message);
	}
	
	public static void HNAPEEOJCAI ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }

	public static bool IKJNDALDPLG( string message , string other)
	{
		return true;
	}

	/// <summary>
	/// Uses the same null guard, then destroys through NOPGNIAICPH.
	/// </summary>
	public static bool BHEHIGOANFE ( UnityEngine.Object target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            NOPGNIAICPH(target);
        }
        return retVal;
    }
	
	/// <summary>
	/// Picks a random point inside a circle of the given radius on the XZ plane and keeps center.y.
	/// The square root of a uniform value spreads points evenly over the disc's area instead of
	/// crowding them near the center. The angle is 725 times Random.value, so it spans 0 to 725
	/// radians and wraps many times. Example: center (1,2,3), radius 4, angle 0 and Random.value
	/// 0.25 give the factor 0.5 and the point (3,2,3).
	/// </summary>
	public static Vector3 PNDIGMKBJAM ( Vector3 center , float radius)
	{
		 float x_lego = 725f * Random.value;
         float x_tcol = Mathf.Sqrt(Random.value);
         float x = radius * x_tcol * Mathf.Cos(x_lego) + center.x;
         float z = radius * x_tcol * Mathf.Sin(x_lego) + center.z;
         return new Vector3(x, center.y, z);
	}
	
	/// <summary>
	/// Destroys the Transform's GameObject rather than the Transform component itself.
	/// </summary>
	public static bool JGKABEPCMNL ( UnityEngine.Transform target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            KEECGOEPFDP(target.gameObject);
        }
        return retVal;
    }

	/// <summary>
	/// Ignores mode and always returns false.
	/// </summary>
	public static bool FAOODPPONLE( TFTree.NOJAHMFKDBG mode) {
		return false;
	}

	/// <summary>
	/// True for BillboardCylindrical and BillboardCylindricalCullNear only.
	/// </summary>
	public static bool OEFMBFICCLL( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return false;
		case TFTree.NOJAHMFKDBG.BillboardCylindrical:
		case TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear:
			return true;
		}
	}
		/// <summary>
		/// Ignores mode and always returns false.
		/// </summary>
		public static bool PCLJAFKKPCF( TFTree.NOJAHMFKDBG mode) {
		return false;
	}

	public static bool PIOKIKAIIAP( TFTree.NOJAHMFKDBG mode) {
		return false;
	}

	public static void NGFPNFCCHND ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }

	/// <summary>
	/// Tests the enum's underlying integer, not named members. Values 8 through 11 give false, and
	/// any other value, even one outside the declared members, gives true. For example, a mode cast
	/// from 9 gives false and one cast from 12 gives true.
	/// </summary>
	public static bool NDKBFLLHCEA( TFTree.NOJAHMFKDBG mode) {
		int value = (int)mode;
		return value < 8 || value > 11;
	}
	
	public static void POLAGIAIKEH ()
	{}
	
	/// <summary>
	/// JILIDONCBMM is the destroy step that GBLAHADPMDB relies on.
	/// </summary>
	public static void JILIDONCBMM ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
	/// <summary>
	/// Uses the same null guard, then destroys through GNJANLCCPAH.
	/// </summary>
	public static bool CCEOGIBCIKM ( UnityEngine.Object target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            GNJANLCCPAH(target);
        }
        return retVal;
    }
	
	/// <summary>
	/// Passes the Transform's GameObject to HJNCAODFMFP, so the whole object is removed.
	/// </summary>
	public static bool JNPLMPAFDMM ( UnityEngine.Transform target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            HJNCAODFMFP(target.gameObject);
        }
        return retVal;
    }
	
	/// <summary>
	/// Logs the message after a fixed prefix, with no separator.
	/// </summary>
	public static void DKCINAIJFIN ( string message)
	{
		Debug.Log ("Back" + message);
	}
	
	public static void PBHOAFFDAIK ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
	/// <summary>
	/// Destroys the Transform's GameObject through JCBONINOJJJ.
	/// </summary>
	public static bool CMILOMPLJAC ( UnityEngine.Transform target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            JCBONINOJJJ(target.gameObject);
        }
        return retVal;
    }

	/// <summary>
	/// True only for the four CullNear modes; every other mode gives false.
	/// </summary>
	public static bool NGNPPNFGGFG( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		case TFTree.NOJAHMFKDBG.BillboardAtlasCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear:
		case TFTree.NOJAHMFKDBG.MeshCullNear:
			return true;
		default:
			return false;
		}
	}
	
	public static void BLHGEIIDDBK ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
	/// <summary>
	/// Logs the message after a single slash.
	/// </summary>
	public static void HLEEPPKGPJL ( string message)
	{
		Debug.Log ("/" + message);
	}
	
	/// <summary>
	/// The message is ignored; the result is true for a null or destroyed obj.
	/// </summary>
	public static bool HCBGMKIPHLI ( string message , UnityEngine.Object obj)
	{
		return obj == null;
	}
	
	/// <summary>
	/// Passes the target itself to HJNCAODFMFP, so a component argument removes only that component
	/// and not its GameObject.
	/// </summary>
	public static bool NENPLGFELID ( UnityEngine.Object target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            HJNCAODFMFP(target);
        }
        return retVal;
    }
	
	/// <summary>
	/// Destroys the Transform's GameObject through MEICPPNDBGN.
	/// </summary>
	public static bool HIJJEMBHPEF ( UnityEngine.Transform target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            MEICPPNDBGN(target.gameObject);
        }
        return retVal;
    }
	
	public static bool HCMBIJJOCJA ( string message , UnityEngine.Object obj)
	{
		return obj == null;
	}

	public static void NHILMKEBNLL ( string message)
	{
		Debug.Log ("DemoChangeOwner-Scene" + message);
	}
	
	public static void APAIPIMDHJD ( string message , float value)
	{}
	
	public static bool NJEOAIILALO ( string message , UnityEngine.Object obj)
	{
		return obj == null;
	}
	
	public static bool DOEAFMLJKEF ( string message , UnityEngine.Object obj)
	{
		return obj == null;
	}
	
	/// <summary>
	/// Overloads GDIOLJMIIJJ: a call with three int arguments binds here, and a call with one float
	/// binds to the two-parameter form. Both bodies are empty.
	/// </summary>
	public static void GDIOLJMIIJJ ( string message , int first , int second , int third)
	{}
	
	/// <summary>
	/// Both strings are ignored, and the result is always true.
	/// </summary>
	public static bool DHGIJHIKMPG( string message , string other)
	{
		return true;
	}

	public static bool NLOCEKBPNBE( TFTree.NOJAHMFKDBG mode) {
		return false;
	}
	
	public static void LNFEPNEIEMD ( string message , int    first , int second , int third)
	{}

	/// <summary>
	/// Returns false for every mode, since the listed cases return the same as the default.
	/// </summary>
	public static bool OJAMNDCFEGD( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return false;
		case TFTree.NOJAHMFKDBG.BillboardCylindrical:
		case TFTree.NOJAHMFKDBG.BillboardAtlasCullNear:
			return false;
		}
	}
	
	/// <summary>
	/// This is the destroy step used by JNPLMPAFDMM and NENPLGFELID.
	/// </summary>
	public static void HJNCAODFMFP ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
	public static void LOOBIPNDEOP ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
	/// <summary>
	/// Logs the message after a fixed prefix.
	/// </summary>
	public static void CCDAPNMPFOK ( string message)
	{
		Debug.Log ("Exception caught! " + message);
	}

	/// <summary>
	/// Returns false for every mode, whether a listed case or the default.
	/// </summary>
	public static bool BPJMOMPNMAP( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return false;
		case TFTree.NOJAHMFKDBG.Billboard:
		case TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear:
			return false;
		}
	}
	
	/// <summary>
	/// Logs the message after a fixed prefix.
	/// </summary>
	public static void IMHBNAKBCHM ( string message)
	{
		Debug.Log ("TF: " + message);
	}
	
	public static bool EDGJBMAECKO ( string message , UnityEngine.Object obj)
	{
		return obj == null;
	}
	
	public static void EHAODGLFFAG ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
	/// <summary>
	/// Same disc sampling as PNDIGMKBJAM, but the angle spans 0 to 1674 radians.
	/// </summary>
	public static Vector3 GJMMBJEOCCF ( Vector3 center , float radius)
	{
		 float x_lego = 1674f * Random.value;
         float x_tcol = Mathf.Sqrt(Random.value);
         float x = radius * x_tcol * Mathf.Cos(x_lego) + center.x;
         float z = radius * x_tcol * Mathf.Sin(x_lego) + center.z;
         return new Vector3(x, center.y, z);
	}
	
	/// <summary>
	/// Same disc sampling, with the angle spanning 0 to 739 radians.
	/// </summary>
	public static Vector3 LDMLAOFDIOO ( Vector3 center , float radius)
	{
		 float x_lego = 739f * Random.value;
         float x_tcol = Mathf.Sqrt(Random.value);
         float x = radius * x_tcol * Mathf.Cos(x_lego) + center.x;
         float z = radius * x_tcol * Mathf.Sin(x_lego) + center.z;
         return new Vector3(x, center.y, z);
	}

	/// <summary>
	/// Returns true for every mode, including the four CullNear cases listed.
	/// </summary>
	public static bool MMDFCDNLNDJ( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return true;
		case TFTree.NOJAHMFKDBG.BillboardAtlasCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear:
		case TFTree.NOJAHMFKDBG.MeshCullNear:
			return true;
		}
	}

	/// <summary>
	/// Returns false for every mode.
	/// </summary>
	public static bool NEAKJCCOKMM( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return false;
		case TFTree.NOJAHMFKDBG.BillboardAtlas:
		case TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear:
			return false;
		}
	}
	
	public static void CFGKAALLIAH ( string message , int    first , int second , int third)
	{}

	/// <summary>
	/// Returns true for every mode.
	/// </summary>
	public static bool IBNHHHDGCJJ( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return true;
		case TFTree.NOJAHMFKDBG.BillboardAtlas:
		case TFTree.NOJAHMFKDBG.Mesh:
			return true;
		}
	}
	
	/// <summary>
	/// Same disc sampling, with the angle spanning 0 to 1095 radians.
	/// </summary>
	public static Vector3 BOHPACMMLKO ( Vector3 center , float radius)
	{
		 float x_lego = 1095f * Random.value;
         float x_tcol = Mathf.Sqrt(Random.value);
         float x = radius * x_tcol * Mathf.Cos(x_lego) + center.x;
         float z = radius * x_tcol * Mathf.Sin(x_lego) + center.z;
         return new Vector3(x, center.y, z);
	}
	
	public static bool PLICMKHPJAC( string message , string other)
	{
		return true;
	}
	
	/// <summary>
	/// Passes the target itself to MEICPPNDBGN, so only that object is destroyed.
	/// </summary>
	public static bool ACOPOKNAOHK ( UnityEngine.Object target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            MEICPPNDBGN(target);
        }
        return retVal;
    }

	/// <summary>
	/// Ignores mode and always returns false.
	/// </summary>
	public static bool LBCEBBDNIIC( TFTree.NOJAHMFKDBG mode) {
		return false;
	}
	
	public static void HHHNLDGEOKI ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }

	/// <summary>
	/// True for Mesh and BillboardCylindrical only.
	/// </summary>
	public static bool NMEMLONLAEE( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return false;
		case TFTree.NOJAHMFKDBG.Mesh:
		case TFTree.NOJAHMFKDBG.BillboardCylindrical:
			return true;
		}
	}

	/// <summary>
	/// Ignores mode and always returns true.
	/// </summary>
	public static bool FAGDKDPMCML( TFTree.NOJAHMFKDBG mode) {
		return true;
	}

	/// <summary>
	/// Gives the same result as NGNPPNFGGFG: true only for the four CullNear modes.
	/// </summary>
	public static bool FBGFEOIHJNF( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return false;
		case TFTree.NOJAHMFKDBG.BillboardAtlasCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear:
		case TFTree.NOJAHMFKDBG.MeshCullNear:
			return true;
		}
	}

	/// <summary>
	/// Logs the message after a fixed multi-line prefix.
	/// </summary>
	public static void GPHLBIKLIDN ( string message)
	{
		Debug.Log ("Shows connect with or without (server-side) authentication.\n\nAuthentication requires minor server-side setup (in Dashboard).\n\nOnce connected, you can find (made up) friends.\nJoin a room just to see how that gets visible in friends list." + message);
	}
	
	/// <summary>
	/// Same disc sampling, with the angle spanning 0 to 630 radians.
	/// </summary>
	public static Vector3 BLMCLBAFBNA ( Vector3 center , float radius)
	{
		 float x_lego = 630f * Random.value;
         float x_tcol = Mathf.Sqrt(Random.value);
         float x = radius * x_tcol * Mathf.Cos(x_lego) + center.x;
         float z = radius * x_tcol * Mathf.Sin(x_lego) + center.z;
         return new Vector3(x, center.y, z);
	}
	
	/// <summary>
	/// Takes a Transform and destroys its GameObject through BLHGEIIDDBK.
	/// </summary>
	public static bool JDGKOGHDHAG ( UnityEngine.Transform target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            BLHGEIIDDBK(target.gameObject);
        }
        return retVal;
    }
	
	public static void IDOADPDCAJN ( string message , int    first , int second , int third)
	{}

	/// <summary>
	/// True for Mesh and MeshCullNear only.
	/// </summary>
	public static bool LCBPJELIOBE( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return false;
		case TFTree.NOJAHMFKDBG.Mesh:
		case TFTree.NOJAHMFKDBG.MeshCullNear:
			return true;
		}
	}
	
	/// <summary>
	/// This is the destroy step used by HIJJEMBHPEF and ACOPOKNAOHK.
	/// </summary>
	public static void MEICPPNDBGN ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
	/// <summary>
	/// Destroys the Transform's GameObject through HNAPEEOJCAI.
	/// </summary>
	public static bool EBIKBOCDDAK ( UnityEngine.Transform target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            HNAPEEOJCAI(target.gameObject);
        }
        return retVal;
    }
	
	public static bool KDBNGEAPKCP ( string message , UnityEngine.Object obj)
	{
		return obj == null;
	}
	
	public static void IGPLAEKBNFL ()
	{}
	
	public static void BNGGGFBGHJB ()
	{}

	/// <summary>
	/// True only for the four CullNear modes.
	/// </summary>
	public static bool HPBMBCPBMAH( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		case TFTree.NOJAHMFKDBG.BillboardAtlasCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear:
		case TFTree.NOJAHMFKDBG.MeshCullNear:
			return true;
		default:
			return false;
		}
	}

	public static void OHJAPPJIGNL () {}
	

	/// <summary>
	/// Returns false for every mode.
	/// </summary>
	public static bool AIHOOELCHIN( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return false;
		case TFTree.NOJAHMFKDBG.Billboard:
		case TFTree.NOJAHMFKDBG.BillboardCullNear:
			return false;
		}
	}

	public static void DAOEAJECPJH ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }
	
	/// <summary>
	/// Ignores mode and always returns true.
	/// </summary>
	public static bool BHADIMCKOFE( TFTree.NOJAHMFKDBG mode) {
		return true;
	}
	
	public static bool FIEMIJFJOAJ ( string message , UnityEngine.Object obj)
	{
		return obj == null;
	}

	public static void MJONACIILNF ( string message , int    first , int second , int third)
	{}

	public static bool MCOCDKHAIDB( string message , string other)
	{
		return false;
	}
	
	/// <summary>
	/// 6.2831855 is 2π in single precision, so the angle covers exactly one full turn. Together
	/// with the square-root distance, this gives an even spread over the disc.
	/// </summary>
	public static Vector3 LGMNEHMDBID ( Vector3 center , float radius)
	{
		 float x_lego = 6.2831855f * Random.value;
         float x_tcol = Mathf.Sqrt(Random.value);
         float x = radius * x_tcol * Mathf.Cos(x_lego) + center.x;
         float z = radius * x_tcol * Mathf.Sin(x_lego) + center.z;
         return new Vector3(x, center.y, z);
	}
	
	/// <summary>
	/// Object overload of JDGKOGHDHAG. An argument whose static type is Transform binds to the
	/// Transform overload, which removes the whole GameObject. One typed as Object binds here and
	/// destroys only that object.
	/// </summary>
	public static bool JDGKOGHDHAG ( UnityEngine.Object target )
    {
        bool retVal = target != null;
        if (retVal)
        {
            BLHGEIIDDBK(target);
        }
        return retVal;
    }

	/// <summary>
	/// Both strings are ignored, and the result is always true.
	/// </summary>
	public static bool JGGAEOLOIGI( string message , string other)
	{
		return true;
	}
	
	public static void JCBONINOJJJ ( UnityEngine.Object target )
    {
        if (!Application.isPlaying)
            Object.DestroyImmediate(target);
        else
            Object.Destroy(target);
    }

	/// <summary>
	/// False only for BillboardCylindricalCullNear and MeshCullNear; every other mode gives true.
	/// </summary>
	public static bool AMELDGBLDMG( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return true;
		case TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear:
		case TFTree.NOJAHMFKDBG.MeshCullNear:
			return false;
		}
	}

	/// <summary>
	/// Returns false for every mode.
	/// </summary>
	public static bool DLOOEKBBFII( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return false;
		case TFTree.NOJAHMFKDBG.BillboardCylindrical:
		case TFTree.NOJAHMFKDBG.BillboardCullNear:
			return false;
		}
	}

	/// <summary>
	/// The inverse of NGNPPNFGGFG: false for the four CullNear modes and true for every other mode.
	/// </summary>
	public static bool KAMLIIJBNMP( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		default:
			return true;
		case TFTree.NOJAHMFKDBG.BillboardAtlasCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear:
		case TFTree.NOJAHMFKDBG.MeshCullNear:
			return false;
		}
	}

	public static void GJDICNECNME ( string message , float value)
	{}

	/// <summary>
	/// True for MeshCullNear and BillboardCylindricalCullNear only, so the other CullNear modes
	/// give false.
	/// </summary>
	public static bool JDEAOEMGGAC( TFTree.NOJAHMFKDBG mode) {
		switch (mode)
		{
		case TFTree.NOJAHMFKDBG.MeshCullNear:
		case TFTree.NOJAHMFKDBG.BillboardCylindricalCullNear:
			return true;
		default:
			return false;
		}
	}
}
