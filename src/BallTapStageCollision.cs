/*
 * Turns a collision with any object tagged "Stage" into an OnTapStage message broadcast to this
 * object and its children.
 */
using UnityEngine;

public class BallTapStageCollision : MonoBehaviour 
{
	void OnCollisionEnter(Collision other)
	{
		if (other.collider.CompareTag ("Stage")) {
			BroadcastMessage ("OnTapStage", other);
		}
	}

	void OnTapStage(Collision collision)
    {
    }
}
