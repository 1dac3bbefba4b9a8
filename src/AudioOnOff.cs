using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggles background music and keeps the choice under the "Audio" pref, where 1 means muted and 0
/// means playing.
/// </summary>
public class AudioOnOff : MonoBehaviour
{

	public Sprite On;
	public Sprite Off;
	public AudioSource BackMusic;
	private int State = 1;


	void Start ()
	{

		BackMusic= GameObject.FindGameObjectWithTag("Respawn").GetComponent<AudioSource>();
		State = PlayerPrefs.GetInt ("Audio");

		// Mutes the music and shows the Off sprite while muted; any stored value other than 0 or 1
		// leaves both unchanged.
		if (State == 1) {

			BackMusic.volume = 0;
			gameObject.GetComponent<Image> ().sprite = Off;
		
		}

		else if (State == 0) {

			BackMusic.volume = 1;
			gameObject.GetComponent<Image> ().sprite = On;
		
		}



	}
	
	public void  AudioController()
	{
	
		if (State == 1) {

			BackMusic.volume = 1;
			State = 0;
			gameObject.GetComponent<Image> ().sprite = On;

		} else if (State == 0) {

			BackMusic.volume = 0;
			State = 1;
			gameObject.GetComponent<Image> ().sprite = Off;
      
        }

		// Persisted after every toggle so other scenes read the same state on load.
		PlayerPrefs.SetInt ("Audio", State);
      
    

    }
	   



}
