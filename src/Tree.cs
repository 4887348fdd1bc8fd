/*
 * Scrolls a tree along +z at 7 units per second while playing; past z 28 it picks a random UV look
 * and reappears at a random height and a z from Random.Range(-8, -10).
 */
using UnityEngine;

public class Tree : MonoBehaviour
{
    public UV[] uvs;
    int         speed = 7;

    void Start()
    {
        // Start picks only among the first three entries; later respawns use the whole array.
        uvs[Random.Range(0, 3)].enabled = true;
    }

    void Update()
    {
        if (!GameController.pause && !GameController.gameOver)
        {
            transform.Translate(-Vector3.back * speed * Time.deltaTime);
            if (transform.position.z >= 28)
            {
                for (int i = 0; i < uvs.Length; i++)
                {
                    uvs[i].enabled = false;
                }

                uvs[Random.Range(0, uvs.Length)].enabled = true;
                transform.position                       = new Vector3(transform.position.x, Random.Range(1f, 1.8f), Random.Range(-8, -10));
            }
        }
    }
}
