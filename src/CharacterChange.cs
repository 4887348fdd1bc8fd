/*
 * Runs the character shop. cena holds each character's price by index, PlayerPrefs key "char" plus
 * the index stores 1 for an owned character, "coins" holds the balance and "actualchar" the
 * selection. Start draws owned and unowned characters differently, and changeCharacter either
 * selects an owned character or buys an unowned one, then restarts through GameController.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class CharacterChange : MonoBehaviour
{
    public GameObject[] heads;
	public GameObject[] names;
	public GameObject[] coins;
	public GameController gameController;
	private AudioSource audioCanvas;
	public AudioClip nakup;
	public AudioClip nonakup;
 	/// <summary>
 	/// Static so ButtonCharacters reads the same prices; index 0 costs nothing.
 	/// </summary>
 	public static int[] cena = new int[] {0,25,50,100,150};
   
	
    	
   
	
	
	
	void Start() 
	{
		
		audioCanvas = GetComponent<AudioSource>();
		for(int i = 0;i < heads.Length;i++)
		{
			// A missing key reads as 0, so a character never bought is drawn at 30% opacity with
			// its name hidden and its price shown.
			if(PlayerPrefs.GetInt("char"+i.ToString()) == 0)
			{
				
				heads[i].GetComponent<Image>().color = new Color(1f,1f,1f,0.3f);
				names[i].SetActive(false);
				if(coins[i] != null )
				{
					coins[i].SetActive(true);
				}
				
			}
			else
			{
				
				heads[i].GetComponent<Image>().color = new Color(1f,1f,1f,1f);
				names[i].SetActive(true);
				if(coins[i] != null )
				{
					coins[i].SetActive(false);
				}
				
			}
		}
	}
	
	public void changeCharacter(int typ)
 
   {
	   	if (PlayerPrefs.GetInt("char"+typ.ToString()) == 1)
		{
			PlayerPrefs.SetInt("actualchar",typ);
			gameController.Restart();
		}
		else if(PlayerPrefs.GetInt("char"+typ.ToString()) == 0)
		{
			
			// For example, 120 coins and typ 3 costing 100 leave 20 coins, set "char3" to 1 and
			// select character 3.
			if(PlayerPrefs.GetInt("coins") < cena[typ])
			{
				audioCanvas.PlayOneShot(nonakup,0.7f);
				Debug.Log("no money");
				
			}
			else if(PlayerPrefs.GetInt("coins") >= cena[typ])
			{
				audioCanvas.PlayOneShot(nakup,0.7f);
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins") - cena[typ]);
				PlayerPrefs.SetInt("char"+typ.ToString(),1);
				PlayerPrefs.SetInt("actualchar",typ);
				
				heads[PlayerPrefs.GetInt("actualchar")].GetComponent<Image>().color = new Color(1f,1f,1f,1f);
				names[PlayerPrefs.GetInt("actualchar")].SetActive(true);
				coins[PlayerPrefs.GetInt("actualchar")].SetActive(false);
				
				gameController.Restart();
				
			}
			
		}
    
	   
   }
}
