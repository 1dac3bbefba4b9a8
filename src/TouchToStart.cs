/*
 * Sets the music volume from the saved Audio value, with 1 muting and 0 at full volume. Update
 * starts a new StartIt every frame, so after 8 seconds one finishes each frame. A touch beginning
 * then loads LevelMenu and keeps Sound across the load.
 */
using UnityEngine;
using System.Collections;

public class TouchToStart : MonoBehaviour
{

    public GameObject Sound;
    public AudioSource BackMusic;
    private int State;

    void Start()
    {
        
        State = PlayerPrefs.GetInt("Audio");

        if (State == 1)
        {
            BackMusic.volume = 0;
        }
        else if (State == 0)
        {
            BackMusic.volume = 1;
        }


    }

    void Update()
    {

        StartCoroutine("StartIt");

    }

    IEnumerator StartIt()
    {
        yield return new WaitForSeconds(8);

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began)
            {

                Application.LoadLevel("LevelMenu");

                DontDestroyOnLoad(Sound);
            }
        }



    }
}
