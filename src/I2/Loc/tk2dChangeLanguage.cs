/*
 * Offers fixed French, Spanish and English setters that all go through SetLanguage, which changes
 * LocalizationManager.CurrentLanguage only when HasLanguage accepts the given name.
 */
using UnityEngine;

namespace I2.Loc
{
	public class tk2dChangeLanguage : MonoBehaviour 
	{
		public void SetLanguage_French ()
		{
			this.SetLanguage("French");
		}
		public void SetLanguage_Spanish ()
		{
			this.SetLanguage("Spanish");
		}
		public void SetLanguage_English ()
		{
			this.SetLanguage("English");
		}
		public void SetLanguage ( string language )
		{
			if ( LocalizationManager.HasLanguage ( language , true , true , true ))
			{
				LocalizationManager.CurrentLanguage = language;
			}
		}
	}
}
