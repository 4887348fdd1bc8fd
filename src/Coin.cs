/*
 * Moves a coin toward +z at 7 plus GameController.gameSpeed units per second while play is
 * running, and hides it on touching an obstacle trigger.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
    
    private int speed = 7;
    
   
	
	// Update is called once per frame
	void Update () {
		
        if(!GameController.pause && !GameController.gameOver)
        { 
		transform.Translate(-Vector3.back * (speed+GameController.gameSpeed) * Time.deltaTime);
        }
	}
	
	void OnTriggerEnter(Collider other)
	{
	
	     if (other.name.StartsWith("TriggerObstacle"))
		 {
            
            gameObject.SetActive(false);
        
		
	    }
			
	}
}
