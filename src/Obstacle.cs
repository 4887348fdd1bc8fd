/*
 * Moves each pooled obstacle along +z at 7 plus the shared speed step. On passing z = 28 it parks
 * and hides the obstacle and requests the next wave from GameController.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

    private int speed = 7;


	// Update is called once per frame
	void Update () {
        if (!GameController.pause)
        {
            if (!GameController.gameOver)
            {

                transform.Translate(-Vector3.back * (speed + GameController.gameSpeed) * Time.deltaTime);
            }

            // Recycling still happens after game over, although the obstacle no longer moves.
            if (transform.position.z >= 28)
            {

                if (GameController.generateObstacles == false)
                {
                    GameController.generateObstacles = true;
                }

                transform.position = new Vector3(transform.position.x, transform.position.y, -15);

                transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(0, 360));

                gameObject.SetActive(false);
            }
        }

    }
}
