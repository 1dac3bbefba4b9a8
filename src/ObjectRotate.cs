using UnityEngine;

/// <summary>
/// k is the direction sign, 1 or -1, applied to Speed.
/// </summary>
public class ObjectRotate : MonoBehaviour
{

	public float Speed=0f;
	public int k=1;
	
	// Update is called once per frame
	void Update ()
	{
	


		transform.Rotate (0 ,0, k*Speed * Time.deltaTime);
	}
}
