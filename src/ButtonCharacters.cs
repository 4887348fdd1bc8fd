/*
 * Each frame on the menu, or after game over, this highlights the shop button with the second
 * sprite and its animation while the player can afford a character they do not own yet.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonCharacters : MonoBehaviour
{
	private const int pocetPostav = 4;
	public Sprite[] image;
	public GameObject tlacidlo;
	public Animator animator;
	private bool animuj = false;
	
	void Update()
	{
		if (GameController.gameState == 0 || (GameController.gameState == 1 && GameController.gameOver)) 
		{
			// Prices rise with the index. With 60 coins, character 1 owned and character 2
			// unowned, the loop reaches i = 2 and breaks with animuj true.
			for(int i = 0;i <= pocetPostav;i++)
			{
			
				if (PlayerPrefs.GetInt("coins") >= CharacterChange.cena[i])
				{
					
					if(PlayerPrefs.GetInt("char"+i.ToString()) == 0)
					{
						
						animuj = true;
						break;
					}
					
				}
				else
				{
					
					animuj = false;
				}
				
				
			}
			if (animuj == true)
			{
				
				tlacidlo.GetComponent<Image>().sprite = image[1];
				animator.enabled = true;
			}
			else
			{
				
				tlacidlo.GetComponent<Image>().sprite = image[0];
				animator.enabled = false;
			}
						
			
		}
	}
}
