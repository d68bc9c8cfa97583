// Stand-in for I2 Localization (not a rebuild): LocalizationManager and ScriptLocalization. Languages and terms
// come from a CSV TextAsset named "I2Languages" loaded through ResourceManager (bundle managers, then Resources),
// read with src's CSV reader. CSV layout as I2 exports it: a header "Key[,Type][,Desc],<Language [code]>...",
// then one row per term; a language header starting with '$' is disabled. Read again while no language is loaded.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		public const string SourceName = "I2Languages";

		class Language { public string Name, Code; public bool Enabled; public int Column; }

		static List<Language> languages;
		static Dictionary<string, string[]> terms;
		static Language current;

		/// <summary>
		/// Reads the terms from a CSV TextAsset, where I2 Localization loads them from its
		/// I2Languages LanguageSource asset.
		/// </summary>
		static void Initialize()
		{
			if (languages != null && languages.Count > 0) return;
			languages = new List<Language>();
			terms = new Dictionary<string, string[]>();
			TextAsset csv = ResourceManager.mInstance.LoadFromResources<TextAsset>(SourceName);
			if (csv == null || string.IsNullOrEmpty(csv.text))
			{
				Debug.LogWarning("I2 Localization: no '" + SourceName + "' CSV text in Resources; no languages loaded.");
				return;
			}
			List<string[]> rows = LocalizationReader.ReadCSV(csv.text.Replace("\r\n", "\n"), ',');
			if (rows.Count == 0) return;
			string[] header = rows[0];
			for (int col = 1; col < header.Length; col++)
			{
				string name = header[col].Trim();
				if (name.Length == 0 || (col <= 2 && (name.Equals("Type", StringComparison.OrdinalIgnoreCase) || name.Equals("Desc", StringComparison.OrdinalIgnoreCase))))
					continue;
				Language language = new Language { Column = col, Enabled = !name.StartsWith("$"), Code = "" };
				name = name.TrimStart('$');
				int open = name.IndexOf('[');
				if (open >= 0 && name.EndsWith("]"))
				{
					language.Code = name.Substring(open + 1, name.Length - open - 2).Trim();
					name = name.Substring(0, open).Trim();
				}
				language.Name = name;
				languages.Add(language);
			}
			for (int r = 1; r < rows.Count; r++)
				if (rows[r].Length > 0 && rows[r][0].Trim().Length > 0)
					terms[rows[r][0].Trim()] = rows[r];
			Language startup = Find(PlayerPrefs.GetString("I2 Language", ""), false, true)
				?? Find(Application.systemLanguage.ToString(), true, true)
				?? languages.Find(l => l.Enabled);
			current = startup;
		}

		static string WithoutRegion(string name)
		{
			int cut = name.IndexOfAny(new[] { '/', '(' });
			return (cut < 0 ? name : name.Substring(0, cut)).Trim();
		}

		static Language Find(string name, bool allowDiscardingRegion, bool skipDisabled)
		{
			if (string.IsNullOrEmpty(name)) return null;
			Language match = languages.Find(l => (l.Enabled || !skipDisabled) && string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
			if (match == null && allowDiscardingRegion)
				match = languages.Find(l => (l.Enabled || !skipDisabled) && string.Equals(WithoutRegion(l.Name), WithoutRegion(name), StringComparison.OrdinalIgnoreCase));
			return match;
		}

		public static string CurrentLanguage
		{
			get { Initialize(); return current == null ? "" : current.Name; }
			set
			{
				// Only Localize.LocalizeAll runs after a change here, while I2 Localization also
				// raises its OnLocalizeEvent.
				Initialize();
				Language language = Find(value, true, false);
				if (language == null || language == current) return;
				current = language;
				PlayerPrefs.SetString("I2 Language", language.Name);
				Localize.LocalizeAll();
			}
		}

		public static string CurrentLanguageCode { get { Initialize(); return current == null ? "" : current.Code; } }

		public static List<string> GetAllLanguages(bool SkipDisabled = true)
		{
			Initialize();
			List<string> names = new List<string>();
			foreach (Language language in languages)
				if (language.Enabled || !SkipDisabled) names.Add(language.Name);
			return names;
		}

		public static bool HasLanguage(string Language, bool AllowDiscartingRegion = true, bool Initialize = true, bool SkipDisabled = true)
		{
			if (Initialize) LocalizationManager.Initialize();
			return languages != null && Find(Language, AllowDiscartingRegion, SkipDisabled) != null;
		}

		// Null when the term is unknown; the current language's cell otherwise.
		public static string GetTranslation(string Term)
		{
			Initialize();
			string[] row;
			if (Term == null || current == null || !terms.TryGetValue(Term, out row)) return null;
			return current.Column < row.Length ? row[current.Column] : "";
		}

		public static string GetTermTranslation(string Term) { return GetTranslation(Term); }
	}

	public static class ScriptLocalization
	{
		public static string Get(string Term) { return LocalizationManager.GetTranslation(Term); }
	}
}
