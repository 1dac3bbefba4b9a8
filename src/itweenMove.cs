/*
 * Tweens to Position over time seconds at Start; an axis left at 0 keeps the current coordinate,
 * so 0 itself can't be targeted.
 */
using UnityEngine;

public class itweenMove : MonoBehaviour {

	public Vector3 Position;
	public float time;

	// Use this for initialization
	void Start ()
	{

		if (Position.x == 0) {

			Position.x=transform.position.x;

		}

		if (Position.y == 0) {
			
			Position.y=transform.position.y;
			
		}

		if (Position.z == 0) {
			
			Position.z=transform.position.z;
			
		}
		iTween.MoveTo (gameObject, Position, time);
	}

}
