/*
 * Starts a coroutine on the first frame that waits eight seconds, spawns a copy of the red ball
 * here, pushes it along this object's down direction, then shows the start text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;

public class TitleRedBallShot : MonoBehaviour {

	public Rigidbody RedBall;
	public Text TouchToStarts;
	private int i = 1;

	// Use this for initialization
	void Start () {
		TouchToStarts.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// i works as a one-shot flag, so the coroutine starts only once.
		if(i == 1)
		{
			StartCoroutine("Action");
			i = 0;
		}
	}

	IEnumerator Action()
	{
		yield return new WaitForSeconds (8.0f);
		Rigidbody rocketClone;
		rocketClone = Instantiate(RedBall, transform.position, transform.rotation);
		rocketClone.AddForce (-gameObject.transform.up * 10000 * Time.fixedDeltaTime);
		TouchToStarts.enabled = true;
	}
}
