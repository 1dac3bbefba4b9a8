/*
 * Reloads the scene when Clock reaches the Canvas's GameOverTime value, unless a GreenBall hits
 * first; that hit stores the scene index in CompleteLev if it is not lower and shows
 * LevelsComplete under the Canvas.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour
{

	GameObject Cvas;

	public GameObject LevelsComplete;
	public float GameOverTime=6;
	float Clock;
	int i = 1;
	int CompleteLev;


	void Start ()
	{

		Cvas = GameObject.FindWithTag ("Canvas");

		GameOverTime = Cvas.GetComponent<GameOverTime> ().time;

		CompleteLev = PlayerPrefs.GetInt ("CompleteLev");

	}
	
	// Update is called once per frame
	void Update ()
	{

		Clock += Time.deltaTime;

		if (Clock >= GameOverTime && i==1) {

						Application.LoadLevel (Application.loadedLevel);
				}
	
	}

	void OnCollisionEnter( Collision Col)
	{

		if (Col.gameObject.tag == "GreenBall") {

			i*=-1;

			if(i==-1){

				if( CompleteLev<=Application.loadedLevel)
					{

						PlayerPrefs.SetInt("CompleteLev" , Application.loadedLevel);

					}
			
				GameObject CompleteLevel = Instantiate(LevelsComplete);
				CompleteLevel.transform.SetParent (Cvas.transform);
				CompleteLevel.transform.position = Cvas.transform.position;

			}

			// Zeroing i stops later hits from rerunning the block and stops the reload timer.
			i=0;
					
				
		}
		

	}
}
