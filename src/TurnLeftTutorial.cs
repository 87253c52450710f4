/*
 * A trigger zone that teaches the left turn. When the player enters, it freezes the animation
 * holder, flags the game paused, disables CarMovement and shows the tap prompt. Update then waits
 * for a click on the left half of the screen. That click resumes play, moves the car one lane
 * left, hides the prompt and destroys the zone.
 */
using UnityEngine;

public class TurnLeftTutorial : MonoBehaviour {

    public bool canTurnLeft = false;
    GameObject player;
    Animator anim;
    GameObject tapToTurnPopup;

    void Start()
    {
            player = GameObject.FindGameObjectWithTag("Player");
            anim = player.transform.GetChild(0).GetComponent<Animator>();
            // The prompt is the first child of the holder object, whose animation is played
            // forward and then backward.
            tapToTurnPopup = GameObject.Find("TurnLeftTutorialClickHolder").transform.GetChild(0).gameObject;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            // Speed 0 freezes the Animator on the scene's AnimationHolder until the correct tap
            // resumes it.
            GameObject.Find("AnimationHolder").GetComponent<Animator>().speed = 0f;
            GlobalVariables.gamePaused = true;
            GlobalVariables.gameStarted = false;

            // Disabling CarMovement blocks normal steering input while the game waits for the
            // tutorial tap.
            col.GetComponent<CarMovement>().enabled = false;

            tapToTurnPopup.animation["TutorialClick"].speed = 1f;
            // Rewinding to the start with speed 1 plays the prompt forward from its first frame.
            tapToTurnPopup.animation["TutorialClick"].normalizedTime = 0f;
            tapToTurnPopup.animation.Play();

            canTurnLeft = true;
        }
    }

    void Update()
    {
        if (canTurnLeft == true)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // Taps on the right half are ignored; integer division gives a split at x 540 on a
                // 1080-wide screen.
                if (Input.mousePosition.x < Screen.width / 2)
                {
                    GameObject.Find("AnimationHolder").GetComponent<Animator>().speed = 1f;
                    GlobalVariables.gamePaused = false;
                    GlobalVariables.gameStarted = true;

                    player.GetComponent<CarMovement>().enabled = true;

                    player.GetComponent<CarMovement>().lane -= 1;
                    anim.Play("CarTurnLeft");
                    if (SoundManager.sound == true)
                    {
                        SoundManager.carTurnSound.audio.Play();
                    }
                    canTurnLeft = false;

                    // Lane maps to a target x: -1 or lower gives -lanesDistance, 0 gives 0,
                    // anything else gives +lanesDistance. E.g. lane 0 becomes -1, so the target is
                    // -lanesDistance.
                    if (player.GetComponent<CarMovement>().lane <= -1)
                    {
                        player.GetComponent<CarMovement>().newPosition_x = -player.GetComponent<CarMovement>().lanesDistance;
                    }
                    else if (player.GetComponent<CarMovement>().lane == 0)
                    {
                        player.GetComponent<CarMovement>().newPosition_x = 0f;
                    }
                    else
                    {
                        player.GetComponent<CarMovement>().newPosition_x = player.GetComponent<CarMovement>().lanesDistance;
                    }

                    // Starting at the end with speed -5 plays the prompt backward five times
                    // faster to hide it.
                    tapToTurnPopup.animation["TutorialClick"].speed = -5f;
                    tapToTurnPopup.animation["TutorialClick"].normalizedTime = 1f;
                    tapToTurnPopup.animation.Play();

                    Vector3 clickHolderPosition = tapToTurnPopup.transform.parent.transform.position;
                    tapToTurnPopup.transform.parent.transform.position = clickHolderPosition;

                    // Destroying the zone makes the tutorial fire only once per run.
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
