/*
 * Labels a level-select button with its number and unlocks it, enabled and red, once the saved
 * CompleteLev reaches that level; StartLev destroys the music object first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLock : MonoBehaviour {


	public int level;
	int CompleteLev;
	int currentLevel;	
	GameObject Music;


	// Use this for initialization
	void Start () {


		
		CompleteLev = PlayerPrefs.GetInt ("CompleteLev");

		
		gameObject.GetComponentInChildren<Text> ().text = level.ToString ();
		

		if ((level <=CompleteLev)) {
			
									
			gameObject.GetComponent<Button>().enabled = true;
			gameObject.GetComponent<Image>().color=Color.red;

		}
	
		Music=GameObject.Find("BackgroundMusic");

		
		
	}

	void StartLev() {


		Destroy (Music);

		// Scene indices are offset by one, so level 1 loads scene 2.
		Application. LoadLevel (level+1);
	

	}
}
