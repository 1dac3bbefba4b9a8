/*
 * Plays RedBallHit once through this object's AudioSource whenever a RedBall-tagged object
 * collides with it.
 */
using UnityEngine;

public class SoundOnRedBallHit: MonoBehaviour
{
	public AudioClip RedBallHit;

	void Start ()
	{
		gameObject.GetComponent<AudioSource>().clip = RedBallHit;

	}
	
	void Update ()
	{

	}

	void OnCollisionEnter(Collision col)
	{
	
		if (col.gameObject.tag == "RedBall") {

						gameObject.GetComponent<AudioSource> ().PlayOneShot (RedBallHit);
				}
	
	}

 
}
