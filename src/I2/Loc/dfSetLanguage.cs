using UnityEngine;

namespace I2.Loc
{
	public class dfSetLanguage : MonoBehaviour 
	{
		public string Language;

		private void OnClick ()
		{
			if ( BOEIGECBGAG.HPEDPCMPLOA ( Language , true , true , true ))
			{
				BOEIGECBGAG.ILJGIPJBLJD = Language;
			}
		}
	}
}
