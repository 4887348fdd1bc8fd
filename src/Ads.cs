/*
 * Offers a rewarded video ad through Unity Ads and grants a reward when it finishes. Update keeps
 * the video button visible until GameController.reklama is set, ShowRewardedAd starts the ad or
 * writes a status message into one of two labels, and HandleShowResult reacts to how the ad ended.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class Ads : MonoBehaviour {
		public Animator animHearPlus;
		public GameObject videoButton;
		public GameObject videoButton2;
		public Text text;
        public Text text2;
		void Update()
		{
		// The button is switched back on every frame while no reward has been granted, so hiding
		// it elsewhere does not last until reklama becomes true.
		if (!GameController.reklama)
		{
				videoButton.SetActive(true);
		}
		}
		public void ShowRewardedAd(int index)
		{
			if (Advertisement.IsReady("rewardedVideo"))
        		{
            		GameController.isVideoPlayNotPause = true;
            		var options = new ShowOptions { resultCallback = HandleShowResult };
            		Advertisement.Show("rewardedVideo", options);
					  text.text = "";
          		  text2.text = "";
        		}
       		 else if (Application.internetReachability == NetworkReachability.NotReachable)
       		 {
					// index picks the label: 0 writes to text, 1 writes to text2, and any other
					// value changes neither.
					if (index == 0)
					{
						text.text = "Check your internet connection!";
					}
					else if (index == 1)
					{
						text2.text = "Check your internet connection!";
					}
				
       		 }
			else
			{

					if (index == 0)
					{
						text.text = "";
					}
					else if (index == 1)
					{
						text2.text = "";
					}
			}
		}
		

		private void HandleShowResult(ShowResult result)
		{
			
			switch (result)
			{
				case ShowResult.Finished:
					GameController.isVideoPlayNotPause = false;
					// Setting reklama stops Update from re-showing the button, and the "isPlus"
					// trigger plays the reward animation.
					GameController.reklama = true;
					videoButton.SetActive(false);
				    animHearPlus.SetTrigger("isPlus");
					text.text = "";
					text2.text = "";
					break;
				case ShowResult.Skipped:
					text.text = "The ad was skipped!";
					text2.text = "The ad was skipped!";
					break;
				case ShowResult.Failed:
					text.text = "The ad failed to be shown.";
					text2.text = "The ad failed to be shown.";
					break;
			}
		}
}
