/*
 * A RedBall-tagged collider entering this trigger turns it Green and enables the child itweenMove.
 */
using UnityEngine;


public class ButtonGateCore : MonoBehaviour
{


	public Material Green;
	
	void OnTriggerEnter(Collider col)
	{
	
		if (col.gameObject.tag == "RedBall") {
		
			gameObject.GetComponent<MeshRenderer>().material= Green;
			gameObject.GetComponentInChildren<itweenMove>().enabled=true;

		}
	
	}

}
