/*
 * Colors a child mesh, then fades it out and scales to one over 0.5 seconds, destroying itself at
 * the end.
 */
using UnityEngine;
using DG.Tweening;

public class StanceCenterTappedAnim : MonoBehaviour 
{
	MeshRenderer colorRenderer;

	void Awake()
	{
		colorRenderer = GetComponentInChildren<MeshRenderer> ();
	}

	public void StartAnimWithColor(Color color)
	{
		colorRenderer.material.color = color;
		// Only the alpha differs from the start color, so the tween fades without changing hue.
		color.a = 0f;
		colorRenderer.material.DOColor (color, 0.5f);
		transform.DOScale(Vector3.one, 0.5f).onComplete = delegate {
			Destroy(gameObject);
		};
	}
}
