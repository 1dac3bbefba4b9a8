using UnityEngine;
using UnityEngine.UI;

public class SliderColor : MonoBehaviour {

	public Slider sliders;


	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		// Fades green to red as power approaches 400, matching ShootingTheBall's cap.
		gameObject.GetComponent<Image>().color= Color.Lerp(Color.green ,Color.red, sliders.value/400f);

	}
}
