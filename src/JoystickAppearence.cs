/*
 * Shows a touch joystick on the right half of the screen. A touch down places the base image at
 * the finger and records its height in BeganValue. Dragging more than 9 pixels vertically lights
 * the up or down arrow child. Lifting the finger hides everything and zeroes both heights.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoystickAppearence : MonoBehaviour {
	
	public GameObject touchAppeared;

	Image ArrowUp;
	Image ArrowDown;
	float BeganValue;
	float MovedValue;
	
	// Use this for initialization
	void Start ()
	{

		// Child 1 is used as the up arrow and child 0 as the down arrow, so the hierarchy order
		// must match.
		ArrowUp = touchAppeared.transform.GetChild (1).GetComponent<Image> ();
		ArrowDown = touchAppeared.transform.GetChild (0).GetComponent<Image> ();

		
		touchAppeared.GetComponent<Image> ().enabled = false;

		ArrowUp.GetComponent<Image>().enabled=false;
		ArrowDown.GetComponent<Image>().enabled=false;

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount > 0)
	 {
			
			Touch touch = Input.GetTouch (0);

			if (touch.position.x >= (Screen.width) * 0.5) {

				if (touch.phase == TouchPhase.Began) {

					touchAppeared.GetComponent<Image> ().enabled = true;
					touchAppeared.transform.position = touch.position;
					BeganValue = touch.position.y;
						
				}

				else if (touch.phase == TouchPhase.Moved) {
					
					MovedValue = touch.position.y;


					// A drift of exactly 9 matches neither branch, so the arrows keep their last
					// state.
					if (Mathf.Abs (MovedValue - BeganValue) > 9) {

						if (MovedValue > BeganValue) {

							ArrowUp.GetComponent<Image>().enabled=true;
							ArrowDown.GetComponent<Image>().enabled=false;
							
						} else if (MovedValue < BeganValue) {

							ArrowDown.GetComponent<Image>().enabled=true;
							ArrowUp.GetComponent<Image>().enabled=false;

							MovedValue=BeganValue;

						}

					}

					else if (Mathf.Abs (MovedValue - BeganValue) < 9){

						ArrowUp.GetComponent<Image>().enabled=false;
						ArrowDown.GetComponent<Image>().enabled=false;
						
						MovedValue=BeganValue;

					}
				
				}

			}

			// Ended is checked on either half of the screen, so a touch that began right and ends
			// left still hides the joystick.
			if (touch.phase == TouchPhase.Ended)
			{

				touchAppeared.GetComponent<Image> ().enabled = false;
				ArrowUp.GetComponent<Image>().enabled=false;
				ArrowDown.GetComponent<Image>().enabled=false;
				
				BeganValue = MovedValue = 0;

			}

		}
	
	}

}
