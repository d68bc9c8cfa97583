// Stand-in for I2 Localization (not a rebuild): the Localize component that shows a term's translation on its object.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public class Localize : MonoBehaviour
	{
		// The text being localized right now; LocalizeCallBack targets may rewrite it before it is shown.
		public static string MainTranslation;

		static readonly List<Localize> active = new List<Localize>();

		public string mTerm = string.Empty;
		public EventCallback LocalizeCallBack = new EventCallback();

		public string Term { get { return mTerm; } set { SetTerm(value); } }

		public void SetTerm(string primary)
		{
			mTerm = primary;
			OnLocalize();
		}

		void OnEnable()
		{
			if (!active.Contains(this)) active.Add(this);
			OnLocalize();
		}

		void OnDisable() { active.Remove(this); }

		internal static void LocalizeAll()
		{
			foreach (Localize localize in active.ToArray()) localize.OnLocalize();
		}

		public void OnLocalize()
		{
			if (string.IsNullOrEmpty(mTerm)) return;
			MainTranslation = LocalizationManager.GetTranslation(mTerm);
			LocalizeCallBack.Execute(this);
			TextMesh textMesh = GetComponent<TextMesh>();
			if (textMesh != null) textMesh.text = MainTranslation;
			UnityEngine.UI.Text text = GetComponent<UnityEngine.UI.Text>();
			if (text != null) text.text = MainTranslation;
		}
	}
}
