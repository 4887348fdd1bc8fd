/*
 * Connects the game to Google Play Games. Awake activates the platform, and Start signs in and
 * pushes the stored best distance to achievements and the leaderboard. During game over, Update
 * saves and reports the run's distance when it reaches the stored best. The two click handlers
 * open the platform's achievement and leaderboard screens through Unity's Social API.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class PlayServices : MonoBehaviour {

    public Text text;

	// Use this for initialization
	   
	void Awake () {
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

	}

    // Use this for initialization
    void Start () {

        // The callback writes the sign-in result to the text field and reports the stored best
        // whether or not sign-in succeeded.
        PlayGamesPlatform.Instance.Authenticate((bool success) => {
            text.text = "" + success;

            UnlockScoreAchievements(PlayerPrefs.GetInt("distance"));
            SendDistanceScore(PlayerPrefs.GetInt("distance"));
        });


    }
	
	// Update is called once per frame
	void Update () {

        if (GameController.gameOver == true)
        {
            // A tie with the stored best also counts, so a run equal to the record sets newRekord.
            if (GameController.scoreDistance >= PlayerPrefs.GetInt("distance"))
            {
                PlayerPrefs.SetInt("distance", GameController.scoreDistance);

                UnlockScoreAchievements(PlayerPrefs.GetInt("distance"));
                SendDistanceScore(PlayerPrefs.GetInt("distance"));

                GameController.newRekord = true;

            }

        }

	}



    public void onClickShowAchievements()
    {
        Social.ShowAchievementsUI();
        
    }


    public void onClickShowLeaderBords()
    {

        Social.ShowLeaderboardUI();
       


    }


    void SendDistanceScore(int distanceScore)
    {
        // The callback ignores whether the score was accepted.
        PlayGamesPlatform.Instance.ReportScore(distanceScore, GPGSIds.leaderboard_highscore, (bool success) =>
        {


        });
    }


    /// <summary>
    /// The thresholds are cumulative, and each one reached is reported at full progress, so 120 m
    /// unlocks the 25, 50, 75 and 100 m achievements in four calls.
    /// </summary>
    void UnlockScoreAchievements(int distanceScore)
    {

        if (distanceScore >= 25)
        {
            PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_25_metres, 100.0, (bool success) =>
            {

            });
        }

        if (distanceScore >= 50)
        {
            PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_50_metres, 100.0, (bool success) =>
            {

            });
        }

        if (distanceScore >= 75)
        {
            PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_75_metres, 100.0, (bool success) =>
            {

            });
        }

        if (distanceScore >= 100)
        {
            PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_100_metres, 100.0, (bool success) =>
            {

            });
        }


        if (distanceScore >= 200)
        {
            PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_200_metres, 100.0, (bool success) =>
            {

            });
        }

        if (distanceScore >= 500)
        {
            PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_500_metres, 100.0, (bool success) =>
            {

            });
        }

        if (distanceScore >= 1000)
        {
            PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_1000_metres, 100.0, (bool success) =>
            {

            });
        }


    }


}
