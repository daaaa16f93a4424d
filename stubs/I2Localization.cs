// Stand-in for the localization plug-in's core: languages and terms come from the CSV terms file
// Resources/I2Languages (header "Key,<language>,...", one row per term).
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    /// <summary>
    /// The current language and the translations of terms, read on first use.
    /// </summary>
    public static class LocalizationManager
    {
        private static List<string> languages;
        private static Dictionary<string, string[]> terms;
        private static string currentLanguage;

        public static string CurrentLanguage
        {
            get { Load(); return currentLanguage; }
            set { Load(); currentLanguage = value; }
        }

        public static bool IsPlaying() => Application.isPlaying;

        public static List<string> GetAllLanguages()
        {
            Load();
            return languages;
        }

        public static bool HasLanguage(string language) => GetAllLanguages().Contains(language);

        /// <summary>
        /// The term's text in the current language, or null for an unknown term.
        /// </summary>
        public static string GetTranslation(string term)
        {
            Load();
            string[] row;
            return terms.TryGetValue(term, out row) ? row[languages.IndexOf(currentLanguage) + 1] : null;
        }

        private static void Load()
        {
            if (terms != null)
            {
                return;
            }
            var lines = Resources.Load<TextAsset>("I2Languages").text.Replace("\r", "").Split('\n');
            languages = new List<string>(lines[0].Split(','));
            languages.RemoveAt(0);
            currentLanguage = languages[0];
            terms = new Dictionary<string, string[]>();
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Length > 0)
                {
                    var row = lines[i].Split(',');
                    terms[row[0]] = row;
                }
            }
        }
    }

    /// <summary>
    /// A term that converts to its translation in the current language.
    /// </summary>
    [System.Serializable]
    public struct LocalizedString
    {
        public string term;

        public static implicit operator LocalizedString(string term) => new LocalizedString { term = term };

        public static implicit operator string(LocalizedString s) => s.ToString();

        public override string ToString() => LocalizationManager.GetTranslation(term);
    }

    /// <summary>
    /// Marks a string field that holds a term.
    /// </summary>
    public class TermsPopup : PropertyAttribute
    {
    }
}
