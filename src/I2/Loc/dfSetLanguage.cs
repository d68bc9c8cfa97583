/*
 * Sets LocalizationManager.CurrentLanguage to the Language field on click, but only if HasLanguage
 * accepts that name; otherwise nothing changes.
 */
using UnityEngine;

namespace I2.Loc
{
	public class dfSetLanguage : MonoBehaviour 
	{
		public string Language;

		private void OnClick ()
		{
			if ( LocalizationManager.HasLanguage ( Language , true , true , true ))
			{
				LocalizationManager.CurrentLanguage = Language;
			}
		}
	}
}
