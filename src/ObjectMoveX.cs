/*
 * Moves the object back and forth on its x axis at Speed per second, flipping k at xPos and below
 * the start x; with xPos at or below the start it only jitters there.
 */
using UnityEngine;

public class ObjectMoveX : MonoBehaviour {

	public float xPos=0f;
	public float Speed=0f;
	float StartPosX;
	int k = 0;
	
	// Use this for initialization
	void Start () {

		StartPosX = (transform.position.x);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (transform.position.x < StartPosX) {

			k=0;

				}

		else if(transform.position.x >= xPos)
		{		

			k=1;

		}

		if (k == 0) {

			transform.Translate (Speed * Time.deltaTime, 0, 0);
				
		} else if (k == 1) {

			transform.Translate ( -Speed * Time.deltaTime, 0, 0);


		}
			
		}
}
