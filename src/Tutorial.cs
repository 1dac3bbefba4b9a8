/*
 * Runs a two-step tutorial from the first touch, with k as the step. At 1, a tap on the right half
 * swaps the move hint for the shoot hint and enables ShootingTheBall. At 2, a tap in the shooting
 * area hides that hint and shows the note and the Restart, MainMenu and PowerBar texts. At 0 it
 * ignores touches.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
	

	public Text Instruction;
	public GameObject MoveRect;
	public GameObject ShootRect;
	public GameObject Restart;
	public GameObject MainMenu;
	public GameObject PowerBar;
	public GameObject ShooterRare;


	public GameObject Finger1;
	public GameObject Finger2;

	int k = 1;


	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{




		if (Input.touchCount > 0) {

			Touch touch = Input.GetTouch(0);

			if(k==1)
				{

			if (touch.position.x >= (Screen.width) * 0.5) {

				if (touch.phase == TouchPhase.Began) {
				
					MoveRect.GetComponent<Image>().enabled=false;
					Finger1.GetComponent<Image>().enabled=false;

					ShootRect.GetComponent<Image>().enabled=true;
					Finger2.GetComponent<Image>().enabled=true;
					ShooterRare.GetComponent<ShootingTheBall>().enabled=true;

					Instruction.text="Tap and Hold to shoot Red Ball with Power";

			       k=2;
					
				}
			 }

		}

			else if(k==2)
				{

					if (touch.position.x < Screen.width *0.3f)
					{
						
						if (touch.position.y <= Screen.height * 0.75f)
						{

							// The tap that ends step 2 also starts a ShootingTheBall charge, since
							// both read the same touch.
							if (touch.phase == TouchPhase.Began)
							{

								ShootRect.GetComponent<Image>().enabled=false;

								Finger2.GetComponent<Image>().enabled=false;

								Instruction.fontSize = 20;

								Instruction.text="Note: You are not allow to use more than one finger at a time" ;

								Restart.GetComponent<Text>().enabled=true;
								MainMenu.GetComponent<Text>().enabled=true;
								PowerBar.GetComponent<Text>().enabled=true;

								k=0;

							}
						}

					}


				}

	    }


	}
}
