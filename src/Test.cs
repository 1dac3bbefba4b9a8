using UnityEngine;

public class Test : MonoBehaviour {

	Vector2 pos;

	float radius=50;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		pos = new Vector2 (transform.position.x, transform.position.y);




		if (Input.touchCount > 0) {

			Touch touch=Input.GetTouch (0);

			if (touch.phase==TouchPhase.Began)
			{

				// Compares screen-space touch to world position, so meaningful only when they
				// share units.
				if((touch.position -pos).magnitude <= radius)
				{

					Debug.Log("Good");
				}

			}

				}



	}
}
