/*
 * A platform the ball lands on. On spawn it is flagged as the top stance and drops from 10 units
 * above into its place over 0.5 seconds. GetStanceFromObject looks on the object and then its
 * parents, so a collider on a child still resolves to its Stance.
 */
using UnityEngine;
using DG.Tweening;

public class Stance : MonoBehaviour 
{
	public bool isTop;
	public Stance prev;

    void OnStance(Stance stance)
    {
	}

	void OnStanceSpawn()
	{
		isTop = true;

		Vector3 origin = transform.position;
		Vector3 move = origin;
		move.y += 10f;
		transform.position = move;
		transform.DOMove(origin, 0.5f);
    }

    public static Stance GetStanceFromObject(GameObject gobj)
    {
        var st = gobj.GetComponent<Stance>();
        if (st == null)
        {
            return gobj.GetComponentInParent<Stance>();
        }
        return st;
    }
}
