/*
 * Turns a mouse release after pressing this object's collider into an OnClick message, which no
 * component has to handle.
 */
using UnityEngine;

namespace I2.Loc
{
	public class SimpleButton : MonoBehaviour
	{
		public void OnMouseUp ()
		{
			gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}
}
