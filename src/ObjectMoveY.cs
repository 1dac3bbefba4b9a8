/*
 * Swings the object on its y axis at Speed per second. k=0 moves it up until y reaches yPos, and
 * k=1 moves it down until y drops below the start height.
 */
using UnityEngine;

public class ObjectMoveY : MonoBehaviour
{

		public float yPos = 0f;
		public float Speed = 0f;
		float StartPosY;
		int k = 0;

		// Use this for initialization
		void Start ()
		{
				
				StartPosY = (transform.position.y);
		
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (transform.position.y < StartPosY) {
						
						k = 0;
						
				} else if (transform.position.y >= yPos) {
						
						k = 1;
						
				}
				
				if (k == 0) {
						
						transform.Translate (0, Speed * Time.deltaTime, 0);
						
				} else if (k == 1) {
						
						transform.Translate (0, -Speed * Time.deltaTime, 0);
						
						
				}
		
		}
}
