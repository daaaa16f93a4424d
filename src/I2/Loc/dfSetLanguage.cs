/*
 * On an OnClick message, switches to the configured language only if the localization manager has
 * it.
 */
namespace I2.Loc
{
	public class dfSetLanguage : UnityEngine.MonoBehaviour
	{
		public string Language;
		void OnClick()
		{
			if (LocalizationManager.HasLanguage( Language ))
				LocalizationManager.CurrentLanguage = Language;
		}
	}
}
