using UnityEngine;

public class Pause : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{


		// Back, Menu or Home returns to the level menu.
		if (Input.GetKey (KeyCode.Escape) || Input.GetKey(KeyCode.Menu) || Input.GetKey(KeyCode.Home)) {
						
			Application.LoadLevel ("LevelMenu");
						
				}

	}


	void Restart()
	{

		Application.LoadLevel (Application.loadedLevel);
	}

	void Back()
	{
		Application.LoadLevel ("LevelMenu");

	}
}
