/*
 * Fires one ball per scene from a touch in the lower-left area, below 30% of the width and up to
 * 75% of the height. Holding adds 5 to Power each frame. Releasing spawns Ball, pushes it along
 * the negative local up axis with that force and plays ShootBoom. OneChanceBool then blocks
 * further shots.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShootingTheBall : MonoBehaviour
{

    int i = 0;
    public Rigidbody Ball;
    public float Power = 0f;
    private float Increment = 5f;

    public Slider PowerBar;

    float MaxPower = 400f;

    public AudioClip ShootBoom;

    int OneChanceBool = 1;

    void Start()
    {

        gameObject.GetComponent<AudioSource>().clip = ShootBoom;


    }

    void Update()
    {

        PowerBar.value = Power;

        if (OneChanceBool == 1 && Input.touchCount > 0)
        {

            Touch touch = Input.GetTouch(0);

            if (touch.position.x < Screen.width * 0.3f)
            {

                if (touch.position.y <= Screen.height * 0.75f)
                {

                    PowerBar.value = Power;

                    if (touch.phase == TouchPhase.Began)
                    {

                        i = 1;

                    }

                    else if (touch.phase == TouchPhase.Ended)
                    {

                        // Releasing outside the area neither fires nor clears i, so the next touch
                        // inside keeps charging from the stored Power.
                        i = 0;

                        Rigidbody ShootBall = Instantiate(Ball, transform.position, transform.rotation);

                        ShootBall.AddForce(-gameObject.transform.up * Power);

                        Power = 0;

                        gameObject.GetComponent<AudioSource>().PlayOneShot(ShootBoom);

                        OneChanceBool = 0;

                    }

                    // The check allows one step past MaxPower: at 400 it adds 5 more, so Power
                    // stops at 405.
                    if (i == 1 && Power <= MaxPower)
                    {

                        Power += Increment;
                    }


                }

            }


        }

    }
}
