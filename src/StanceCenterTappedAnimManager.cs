/*
 * On OnBallTapped, spawns the animation prefab under this stance, tinted with the color of a
 * ColorRenderer child.
 */
using UnityEngine;

public class StanceCenterTappedAnimManager : MonoBehaviour 
{
	[SerializeField]
	GameObject	animPrefab;

	void OnBallTapped(Collision ballCollision)
	{
		Color color = GetComponentInChildren<ColorRenderer> ().Color;
		var instance = Instantiate<GameObject> (animPrefab, transform).GetComponent<StanceCenterTappedAnim>();
		instance.StartAnimWithColor (color);
	}
}
