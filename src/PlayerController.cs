/*
 * Drives the player in a lane runner. Update ticks the distance score, counts down the grace
 * period after a hit, reads swipes, slides the body toward its target lane and detects death,
 * while OnTriggerEnter handles ground, coins, wolves and obstacles. Jump, Left and Right are
 * reached from both swipes and InputButtons. All three depend on the jump flag, which only a
 * TriggerGround contact clears. Lives, pause, game state and speed are static GameController
 * fields shared with the other scripts, and PlayerUV reads the static isHit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public GameObject[] body;

    public Text scoreText, liveText;
    public Animator   anim,   animCamera;
    public GameObject particle, explosion;
    /// <summary>
    /// poziciaX is the target lane, kept between -2 and 2 by Left and Right; poziciaSmer true means
    /// the slide goes toward negative x, and zmena switches the slide on.
    /// </summary>
    int  poziciaX;
    bool poziciaSmer, zmena;
    /// <summary>
    /// Static so PlayerUV can switch the skin while the grace period after a hit runs.
    /// </summary>
    public static bool isHit;
    /// <summary>
    /// Blocks a second jump impulse until OnCollisionStay reports contact again.
    /// </summary>
    bool isFalling;

    private Rigidbody rb;

    /// <summary>
    /// True while airborne. It starts true, so no jump or lane change works until the first
    /// TriggerGround contact.
    /// </summary>
    bool  jump       = true;
    int   jumpH      = 6;
    /// <summary>
    /// timestamp is the next time the score ticks; timeDelay is the base tick interval in seconds,
    /// and isHitOdpocet is the grace countdown in seconds after a hit.
    /// </summary>
    float timestamp;
    float timeDelay  = 1, isHitOdpocet = 2, timeSpeed;

    public AudioClip[] jumpSound;
    public AudioClip switchSound, coinSound, ouchSound, stoSound, wolfsSound, wolfJump,
                     fallSound, fallDeadSound;
    AudioSource        audio;

    /// <summary>
    /// initialTouch holds the touch seen in its Began phase, hasSwiped limits each touch to one
    /// action, and distance is the last measured swipe length in pixels.
    /// </summary>
    Touch     initialTouch = new Touch();
    bool      hasSwiped    = false;
    float     distance     = 0;

    Transform t;
    public GameObject deadByWolfExplosion, deadByObstacleExplosion;

    void Start()
    {
        liveText.text = "" + GameController.lives;
        // The Rigidbody and AudioSource must sit on this same GameObject, because Jump and every
        // sound call use them.
        rb            = GetComponent<Rigidbody>();
        audio         = GetComponent<AudioSource>();
        particle.SetActive(false);

        anim.SetBool("isPotkol", true);
        animCamera.SetBool("isCamera", false);
    }

    void Update()
    {
        // While paused only the audio is paused; no score, input or movement runs.
        if (!GameController.pause)
        {
            audio.UnPause();
            //Pravidelne prirastky skore
            if (GameController.gameState == 1 && GameController.gameOver == false)
            {
                // timestamp advances by the interval from its own previous value, so after a long
                // frame it catches up one tick per frame.
                if (timestamp < Time.time)
                {
                    GameController.scoreDistance += 1;
                    scoreText.text                = GameController.scoreDistance + "m";
                    // x shortens the interval as speed rises. With timeSpeed at 0, gameSpeed 2
                    // gives x 0.4 and a tick every 0.6 s, while gameSpeed 5 or more fixes x at 0.8
                    // for a tick every 0.2 s.
                    float x = 0;
                    if (GameController.gameSpeed < 5)
                    {
                        x = GameController.gameSpeed * 0.2f;
                    }
                    else
                    {
                        x = 0.8f;
                    }
                    timestamp += timeDelay - x - timeSpeed;
                }

                // After a hit, isHit stays set for about two seconds of unpaused time, and during
                // that time OnTriggerEnter costs no lives.
                if (isHit)
                {
                    if (isHitOdpocet > 0)
                    {
                        isHitOdpocet -= 1 * Time.deltaTime;
                    }
                    else
                    {
                        isHitOdpocet = 2;
                        isHit        = false;
                    }
                }

                //Dotyk
                if (GameController.typOvladania == false)
                {
                    foreach (Touch touch in Input.touches)
                    {
                        if (touch.phase == TouchPhase.Began)
                        {
                            initialTouch = touch;
                        }
                        else if (touch.phase == TouchPhase.Moved && !hasSwiped)
                        {
                            // Deltas are start minus current, so a positive deltaX means the
                            // finger moved left and a non-positive deltaY means it moved up the
                            // screen.
                            float deltaX = initialTouch.position.x - touch.position.x;
                            float deltaY = initialTouch.position.y - touch.position.y;
                            distance     = Mathf.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
                            bool lateral = Mathf.Abs(deltaX) > Mathf.Abs(deltaY);

                            // Example: start (500, 300) and now (380, 320) give deltaX 120 and
                            // deltaY -20, a distance of about 121.7 pixels. That is over 100 and
                            // mostly lateral, so Left runs.
                            if (distance > 100F)
                            {
                                if (lateral)
                                {
                                    if (deltaX > 0)
                                    {
                                        Left();
                                    }
                                    else if (deltaX <= 0)
                                    {
                                        Right();
                                    }
                                }
                                else
                                {
                                    // A downward vertical swipe does nothing but still uses up the
                                    // touch.
                                    if (deltaY <= 0)
                                    {
                                        Jump();
                                    }
                                }

                                // Set once the threshold is passed so a single drag triggers one
                                // move; Ended clears it for the next touch.
                                hasSwiped = true;
                            }
                        }
                        else if (touch.phase == TouchPhase.Ended)
                        {
                            initialTouch = new Touch();
                            hasSwiped    = false;
                        }
                    }
                }

                //Zmena Pozicie
                if (zmena)
                {
                    if (poziciaSmer)
                    {
                        if (transform.position.x > poziciaX)
                        {
                            transform.Translate(-Vector3.right * 5 * Time.deltaTime);
                        }
                        else
                        {
                            transform.position = new Vector3(poziciaX, transform.position.y, transform.position.z);
                        }
                    }
                    else if (!poziciaSmer)
                    {
                        if (transform.position.x < poziciaX)
                        {
                            transform.Translate(Vector3.right * 5 * Time.deltaTime);
                        }
                        else
                        {
                            transform.position = new Vector3(poziciaX, transform.position.y, transform.position.z);
                        }
                    }
                }

                // The run particles and the camera flag show only while layer 0 plays RunPig and
                // the player is grounded.
                if (anim.GetCurrentAnimatorStateInfo(0).IsName("RunPig") && !jump)
                {
                    particle.SetActive(true);
                    animCamera.SetBool("isCamera", true);
                }
                else
                {
                    particle.SetActive(false);
                }

                // Lives drop below zero only when a hit lands with zero lives left; here the count
                // is clamped back to 0 and gameOver is raised.
                if (GameController.lives < 0)
                {
                    anim.SetBool("isDead", true);
                    animCamera.SetBool("isCamera", false);
                    GameController.gameOver = true;
                    GameController.lives    = 0;
                    particle.SetActive(false);
                    liveText.text           = "";
                }
                else if (GameController.lives == 0)
                {
                    liveText.text = "";
                }
            }
        }
        else
        {
            audio.Pause();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // All trigger handling is skipped while paused, so contacts during a pause have no effect.
        if (!GameController.pause)
        {
            if (other.name.StartsWith("TriggerGround"))
            {
                // Touching any object named TriggerGround marks the player grounded, which
                // re-enables Jump, Left and Right.
                jump = false;
                if (jump)
                {
                    jump = false;
                }
            }
            else if (other.name.StartsWith("Coin"))
            {
                // The coin total is saved through PlayerPrefs and read back at once; the extra
                // sound plays only on the contact that makes the total exactly 100.
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 1);
                audio.PlayOneShot(coinSound, 0.7f);
                Instantiate(explosion, transform.position, transform.rotation);
                if (PlayerPrefs.GetInt("coins") == 100)
                {
                    audio.PlayOneShot(stoSound, 0.7f);
                }

                // Deactivating the coin stops it from being collected again.
                other.gameObject.SetActive(false);
            }

            // Damage applies only outside the grace period and before game over.
            if (isHit == false)
            {
                if (GameController.gameOver == false)
                {
                    if (other.name.StartsWith("wolf"))
                    {
                        // With lives left, a hit starts the grace period; with none, it plays the
                        // death and the decrement below drives lives to -1, which Update turns
                        // into game over. Example: at 1 life a hit leaves 0, and the next hit
                        // after the grace period makes -1.
                        if (GameController.lives > 0)
                        {
                            isHit = true;
                            anim.SetTrigger("isWolf");
                        }
                        else
                        {
                            anim.SetBool("isDead", true);
                            Instantiate(deadByWolfExplosion, transform.position, transform.rotation);
                        }

                        GameController.lives--;
                        audio.PlayOneShot(wolfJump, 0.7f);
                        audio.PlayOneShot(ouchSound, 0.7f);
                        audio.PlayOneShot(wolfsSound, 0.7f);
                        liveText.text = "" + GameController.lives;
                    }
                    else if (other.name.StartsWith("obstacle"))
                    {
                        if (GameController.lives > 0)
                        {
                            isHit = true;
                            anim.SetTrigger("isPotkol");
                            audio.PlayOneShot(fallSound, 0.7f);
                        }
                        else
                        {
                            audio.PlayOneShot(fallDeadSound, 0.7f);
                            anim.SetTrigger("isDeadPotkol");
                            Instantiate(deadByObstacleExplosion, transform.position, transform.rotation);
                        }

                        GameController.lives--;
                        audio.PlayOneShot(ouchSound, 0.7f);
                        liveText.text = "" + GameController.lives;
                    }
                }
            }
            else if (GameController.gameOver == false)
            {
                if (other.name.StartsWith("wolf"))
                {
                    anim.SetTrigger("isWolf");
                    audio.PlayOneShot(wolfJump, 0.7f);
                }
                else if (other.name.StartsWith("obstacle"))
                {
                    anim.SetTrigger("isPotkol");
                    audio.PlayOneShot(fallSound, 0.7f);
                }
            }
        }
    }

    /// <summary>
    /// Button input: id 0 jumps, 1 moves left, 2 moves right, and other ids do nothing. It works
    /// only in button mode while playing.
    /// </summary>
    public void InputButtons(int id)
    {
        if (GameController.typOvladania && !GameController.pause && !GameController.gameOver)
        {
            switch (id)
            {
            case 0:
                Jump();
                break;
            case 1:
                Left();
                break;
            case 2:
                Right();
                break;
            }
        }
    }

    /// <summary>
    /// Any ongoing collision clears isFalling, letting the next Jump apply its impulse.
    /// </summary>
    private void OnCollisionStay(Collision collisionInfo)
    {
        isFalling = false;
    }

    /// <summary>
    /// Restarts the score tick one timeDelay from now.
    /// </summary>
    public void TimeStamp()
    {
        timestamp = Time.time + timeDelay;
    }

    /// <summary>
    /// Full restart: centre lane 0, position (0, 2, 0), grace period cleared, airborne until ground
    /// contact, and score text reset to 0m.
    /// </summary>
    public void Reset()
    {
        jump          = true;
        zmena         = false;
        isHit         = false;
        isHitOdpocet  = 2;
        poziciaX      = 0;
        poziciaSmer   = false;
        transform.position = new Vector3(0, 2, 0);
        timestamp          = Time.time + timeDelay;
        liveText.text = "" + GameController.lives;
        anim.SetBool("isDead", false);

        scoreText.text = "" + 0 + "m";
    }

    /// <summary>
    /// Same as Reset, but it keeps the current x and poziciaX and leaves the score text, so play
    /// continues from the same lane.
    /// </summary>
    public void PokracujReset()
    {
        jump          = true;
        zmena         = false;
        isHit         = false;
        isHitOdpocet  = 2;
        poziciaSmer   = false;
        transform.position = new Vector3(transform.position.x, 2, 0);
        timestamp          = Time.time + timeDelay;
        liveText.text      = "" + GameController.lives;
        anim.SetBool("isDead", false);
    }

    void Jump()
    {
        // Jumping needs ground contact. The flag is set even when isFalling blocks the impulse, so
        // lane changes stay locked until the next TriggerGround.
        if (jump == false)
        {
            jump = true;
            particle.SetActive(false);
            animCamera.SetTrigger("isJump");
            if (!isFalling)
            {
                // Sets horizontal velocity to the poziciaX value and vertical velocity to jumpH
                // (6). The sound is picked by the saved actualchar index, so jumpSound needs an
                // entry for each character.
                rb.velocity = new Vector3(poziciaX, jumpH, 0);
                isFalling   = true;
                audio.PlayOneShot(jumpSound[PlayerPrefs.GetInt("actualchar")], 0.7f);
            }
        }
    }

    void Left()
    {
        // Lanes run from -2 to 2, five in all; moving left fails at -2 and works only while
        // grounded.
        if (!jump && poziciaX > -2)
        {
            poziciaX--;
            poziciaSmer = true;
            zmena       = true;
            audio.PlayOneShot(switchSound, 0.7f);
        }
    }

    void Right()
    {
        // Mirror of Left: it stops at lane 2, so from lane 2 Right does nothing.
        if (!jump && poziciaX < 2)
        {
            poziciaX++;
            poziciaSmer = false;
            zmena       = true;
            audio.PlayOneShot(switchSound, 0.7f);
        }
    }
}
