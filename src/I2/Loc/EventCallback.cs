/*
 * Holds a target component and a method name set in the inspector. When both are set and the game
 * is playing, it sends that message, with an optional sender, to the target's GameObject.
 */
using UnityEngine;

namespace I2.Loc
{
	[System.Serializable]
	public class EventCallback
	{
		public MonoBehaviour	Target;
		public string 			MethodName = string.Empty;

        public void Execute(Object Sender=null)
		{
			if (HasCallback() && LocalizationManager.IsPlaying())
				Target.gameObject.SendMessage(MethodName, Sender, SendMessageOptions.DontRequireReceiver);
		}

		public bool HasCallback()
		{
			return Target!=null && !string.IsNullOrEmpty(MethodName);
		}
	}
}
