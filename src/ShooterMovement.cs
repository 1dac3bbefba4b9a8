/*
 * Turns the shooter about z while the first touch drags vertically on the screen's right half.
 * Each frame the drag exceeds 9 pixels, it rotates one frame of ShooterMoveSpeed, 1 degree at 50
 * fps, and moves the reference height to the finger. RestrictionToAngle sums the turns and stops
 * rotation past ±40.
 */
using UnityEngine;

public class ShooterMovement : MonoBehaviour
{

	float ShooterMoveSpeed = 50.0f;
	float BeganValue;
	float MovedValue;

	float RestrictionToAngle = 0f;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	

		if (Input.touchCount> 0)
		{

			Touch touch= Input.GetTouch(0);	
			
		if (touch.position.x >= (Screen.width) *0.5)
			{

				if (touch.phase == TouchPhase.Began)
				{
				
				BeganValue = MovedValue = touch.position.y;
				
			}
							
			else if (touch.phase == TouchPhase.Moved)
				{
					
					MovedValue = touch.position.y;
					
				}
				
				
				if (touch.phase == TouchPhase.Ended){
					
					// Zeroing both on release makes the difference 0, so the rotation check skips.
					BeganValue=MovedValue=0;
					
				}
				
				if(Mathf.Abs(MovedValue - BeganValue) > 9)
				{

				
				  if (MovedValue > BeganValue && RestrictionToAngle <40f)
					{

						transform.Rotate(0,0,(ShooterMoveSpeed * Time.deltaTime));

						RestrictionToAngle += (ShooterMoveSpeed * Time.deltaTime);


						BeganValue=MovedValue;

					}
					
				   	 else if (MovedValue < BeganValue && RestrictionToAngle >-40f)
					{
						
					   transform.Rotate( 0, 0, (-ShooterMoveSpeed * Time.deltaTime));

						RestrictionToAngle -= (ShooterMoveSpeed * Time.deltaTime);
						
						BeganValue=MovedValue;
						
						}


				}
				
			}	

		}
	
	}
}
