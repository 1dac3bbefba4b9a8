/*
 * A collision with a RedBall-tagged object swaps this renderer's material to Red.
 */
using UnityEngine;

public class ColorChange : MonoBehaviour {

	public Material Red;
	

	void OnCollisionEnter(Collision hit)
	{
		
		if (hit.gameObject.tag == "RedBall") {
			
			gameObject.GetComponent<MeshRenderer>().material= Red;
			
		}
		
		
		
	}
}
