/*
 * Runs a wolf toward -z at 10 plus the game speed, and only pause stops it, not game over. Past z
 * -5 it raises GameController.generateWolf, is parked at z 30 and deactivates itself.
 */
using UnityEngine;

public class Wolf : MonoBehaviour
{
    public Animator anim;
    int speed = 10;

    void Update()
    {
        if (!GameController.pause)
        {
            transform.Translate(Vector3.back * (speed + GameController.gameSpeed) * Time.deltaTime);
            if (transform.position.z <= -5)
            {
                if (!GameController.generateWolf)
                {
                    GameController.generateWolf = true;
                }

                transform.position = new Vector3(transform.position.x, 0.83f, 30);
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reacts to obstacles only while z is at least -4.4, reacts to the player at any time, and is
    /// not gated by pause.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.name.StartsWith("obstacle"))
        {
            if (transform.position.z >= -4.4f)
            {
                anim.SetTrigger("isObstacle");
            }
        }

        if (other.name.StartsWith("Player"))
        {
            anim.SetTrigger("isPlayer");
        }
    }
}
