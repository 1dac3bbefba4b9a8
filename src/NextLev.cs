using UnityEngine;

/// <summary>
/// Any new touch loads the next scene by build index.
/// </summary>
public class NextLev : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		if (Input.touchCount > 0) {

			if( Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Next();
			}
		}


	}


	void Next()
	{
	
		Application.LoadLevel(Application.loadedLevel +1);

	}
}
