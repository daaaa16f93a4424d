using UnityEngine;

namespace I2.Loc
{
	public class Example_LocalizedString : MonoBehaviour 
	{
		public LocalizedString _MyLocalizedString;
		public string _NormalString;
		
		/// <summary>
		/// Edited through a term dropdown in the inspector but stored as a plain string.
		/// </summary>
		[TermsPopup]
		public string _StringWithTermPopup;
	
		public void Start()
		{
			// This is how to assign a Term to a LocalizedString
			// also, if the LocalizedString is used to assign a string, it will return the translated string of that Term
			_MyLocalizedString = "Term1";
			Debug.Log( _MyLocalizedString );
			
			_MyLocalizedString = "Term2";
			// Converting to string looks up Term2 in the current language.
			string t = _MyLocalizedString;
			Debug.Log( t );
		}
	}
}
