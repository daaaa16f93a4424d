using UnityEngine;

namespace I2.Loc
{
	public class ToggleLanguage : MonoBehaviour
	{
		void Start()
		{
			// Runs by method name, so the string must match the method.
			Invoke("test", 3 );
		}

        void test()
        {
            var Languages = LocalizationManager.GetAllLanguages();

            // An unknown current language restarts at 0. Otherwise the index wraps, e.g. 2 of 3
            // becomes 0.
            int LanguageIndx = Languages.IndexOf(LocalizationManager.CurrentLanguage);
            if (LanguageIndx < 0) { LanguageIndx = 0; }
            else { LanguageIndx = (LanguageIndx + 1) % Languages.Count; }
            LocalizationManager.CurrentLanguage = Languages[LanguageIndx];

            // Reschedules itself, so this repeats every 3 seconds.
            Invoke("test", 3 );
        }

    }
}
