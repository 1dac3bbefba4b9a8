using UnityEngine;
using UnityEngine.Advertisements;

public class End : MonoBehaviour
{

	// The game id that the ad service gives this project, set in the inspector.
	public string GameId;


	// Use this for initialization
	void Start ()
	{

		// Initialises only once per app run.
		if (!Advertisement.isInitialized)
		{

			Advertisement.Initialize(GameId);

		}
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (Input.GetKey (KeyCode.Escape) || Input.GetKey(KeyCode.Menu) || Input.GetKey(KeyCode.Home)) {

			Ends ();

		}
	
	}

	public void Ends() {
		
		// If no advert is ready the app quits at once instead of waiting.
		if (Advertisement.IsReady())
		{
			Advertisement.Show("video", new ShowOptions {resultCallback = HandleAdResult});
			
		}
		else{

			Application.Quit();
		}
	}

	
	/// <summary>
	/// Every ad outcome ends in quitting, so the advert always precedes exit.
	/// </summary>
	void HandleAdResult(ShowResult result){
		
		switch (result){
			
		case ShowResult.Finished:
			
			
			
			Application.Quit();
			break;
			
		case ShowResult.Skipped:
			
			// Ad was skipped before reward
			
			Application.Quit();
			break;
			
		case ShowResult.Failed:
			
			// Ad was not shown correctly
			
			Application.Quit();
			break;
			
		}
		
		
		
	}

	public void ShowCredit(){

		// Credits are expected at scene index 52.
		Application.LoadLevel(52);

	}
}
