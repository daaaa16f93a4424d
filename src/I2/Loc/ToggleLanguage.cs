/*
 * Cycles the current localization language every three seconds, starting three seconds after
 * Start.
 */
using UnityEngine;

namespace I2.Loc
{
	public class ToggleLanguage : MonoBehaviour
	{
		void Start()
		{
			Invoke("SelectNextLanguage", 3 );
		}

        void SelectNextLanguage()
        {
            var Languages = LocalizationManager.GetAllLanguages();

            int LanguageIndex = Languages.IndexOf(LocalizationManager.CurrentLanguage);
            // If the current language is missing from the list, cycling restarts at index 0. With
            // 3 languages, index 2 wraps to (2+1)%3 = 0.
            if (LanguageIndex < 0) { LanguageIndex = 0; }
            else { LanguageIndex = (LanguageIndex + 1) % Languages.Count; }
            LocalizationManager.CurrentLanguage = Languages[LanguageIndex];

            Invoke("SelectNextLanguage", 3 );
        }

    }
}
