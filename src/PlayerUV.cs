/*
 * Shows the saved character's look by enabling its UV component, and while PlayerController.isHit
 * is set it swaps to uvs[5], so uvs needs at least six entries.
 */
using UnityEngine;

public class PlayerUV : MonoBehaviour
{
    public UV[] uvs;

    void Start()
    {
        uvs[PlayerPrefs.GetInt("actualchar")].enabled = true;
    }

    void Update()
    {
        if (GameController.gameOver == false)
        {
            if (PlayerController.isHit)
            {
                uvs[PlayerPrefs.GetInt("actualchar")].enabled = false;
                uvs[5].enabled                                = true;
            }
            else
            {
                uvs[PlayerPrefs.GetInt("actualchar")].enabled = true;
                uvs[5].enabled                                = false;
            }
        }
    }
}
