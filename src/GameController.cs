/*
 * Runs an endless lane game. Start builds pooled wolves, obstacles, one coin and roadside trees
 * once, and Update then drives a screen state machine through the static gameState: 0 is the menu,
 * 1 is play or death, 2 is the character screen. During play it builds a wolf row or an obstacle
 * wave whenever the static generateWolf or generateObstacles flag is raised, shows lane warnings
 * for a short time and speeds up every 25 m. After a death it runs a continue countdown and then
 * the restart screen. Settings and stats persist through PlayerPrefs, and Obstacle and
 * PlayServices read the shared statics.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{

    public GameObject wolfPrefab;
    public GameObject obstaclePrefab;
    public GameObject treePrefab;
    public GameObject coinPrefab;
    public GameObject character;
    public GameObject menuCanvas;
    public GameObject gameCanvas;
    public GameObject restartCanvas;
    /// <summary>
    /// Set to 1 by a normal Restart, 2 by a Restart with reklama set, and 0 by PokracujRestart;
    /// this class only writes it.
    /// </summary>
    public static int lives = 1;
    public GameObject characterCanvas;
    public GameObject pauseCanvas;

    public GameObject continueCanvas;
    public Text continueText;

    public GameObject particleLeft;
    public GameObject particleRight;

    public GameObject tutorialHelp;
    public GameObject leftButton, rightButton, jumpButton;

    public GameObject record;


    /// <summary>
    /// Pool of five wolves, one per lane at x = -2..2, which are toggled rather than created or
    /// destroyed.
    /// </summary>
    private GameObject[] wolf;

    /// <summary>
    /// Pool of five obstacles, one per lane, parked at z = -15; each Obstacle moves itself and
    /// hides on reaching z = 28.
    /// </summary>
    private GameObject[] obstacles;
    private GameObject coin;
    /// <summary>
    /// Per-lane warning markers indexed like obstacles, so ObstaclesGenerate needs at least five
    /// entries.
    /// </summary>
    public GameObject[] hrozba;
    public GameObject coinHrozba;
    /// <summary>
    /// Single marker shown instead of lane positions when showTypHrozba is set.
    /// </summary>
    public GameObject neznamaHrozba;

    /// <summary>
    /// Seconds left before the current warnings hide; it is reloaded to 1.5 minus 0.2 per speed
    /// step.
    /// </summary>
    private float hrozbaTime = 1.5f;
    /// <summary>
    /// True while warnings for the latest wave are on screen; ObstaclesGenerate sets it and
    /// ShowHrozba clears it when hrozbaTime runs out.
    /// </summary>
    private bool showHrozba;
    private bool showTypHrozba;
    /// <summary>
    /// Counts the first waves, up to 4, that always show lane warnings before the warning mode is
    /// chosen at random.
    /// </summary>
    private int pocPreNepoznamHrozbu;

    public PlayerController player;
    public PlayerUV playerBody;
    public GameObject heart;

    /// <summary>
    /// Raised to request a new wolf row; Update lowers it once the row is built.
    /// </summary>
    public static bool generateWolf;
    private int pocGeneratedWolf;
    private int generujWolf;

    /// <summary>
    /// Raised by Obstacle when one leaves the track, and by Restart and PokracujRestart; Update
    /// lowers it after ObstaclesGenerate.
    /// </summary>
    public static bool generateObstacles;
    private int generujObstacle;
    private int pocGeneratedObstacles;
    private int poziciaCoin;
    /// <summary>
    /// Whether the lane just handled in the wave loop got an obstacle; it decides the coin height.
    /// </summary>
    private bool prekazka;

    public static int scoreDistance;

    /// <summary>
    /// At game over a true value skips the countdown and runs PokracujRestart; in Restart it grants
    /// lives = 2 and removes the continue offer.
    /// </summary>
    public static bool reklama;

    /// <summary>
    /// Set by PlayServices when the run reaches the stored best, and shown as the record badge on
    /// the restart screen.
    /// </summary>
    public static bool newRekord;

    /// <summary>
    /// Read each frame by Obstacle to stop moving and by PlayServices to save the best distance.
    /// </summary>
    public static bool gameOver;
    /// <summary>
    /// Freezes the state machine here and in Obstacle; Pause and OnApplicationPause set it.
    /// </summary>
    public static bool pause;
    public static int gameState;

    /// <summary>
    /// While true, the death countdown does not advance and OnApplicationPause does nothing.
    /// </summary>
    public static bool isVideoPlayNotPause;

    public static bool typOvladania;

    /// <summary>
    /// Speed step 0..5, added to each Obstacle's base speed and used to shorten the warning time.
    /// </summary>
    public static int gameSpeed;
    /// <summary>
    /// Latch so the speed rises once per multiple of 25 rather than on every frame the score stays
    /// on it.
    /// </summary>
    private bool zmenGameSpeed;

    /// <summary>
    /// Death countdown, lowered by 2.2 per second, so 9 lasts about 4.1 s and 4 about 1.8 s.
    /// </summary>
    private float isOdpocet = 9;
    /// <summary>
    /// 1 while a continue can still be offered this run; 0 after PokracujRestart or after a Restart
    /// with reklama set.
    /// </summary>
    private int pokracujReset = 1;

    public Text scoreDeadText;
    public Text coinText;

    public Sprite[] zvukImage;
    public GameObject zvukMenu;
    public GameObject zvukReset;

    public Sprite[] controlImage;
    public GameObject controlMenu;
    public GameObject controlReset;

    public Text infoMenu;
    public Text infoReset;
    public Text infoCharacters;

    /// <summary>
    /// The gameState that MenuButtons case 3 returns to when leaving the character screen.
    /// </summary>
    private int oldstate;

    private AudioSource audio;



    // Use this for initialization
    void Start()
    {

        scoreDistance = 0;


        // Four columns of trees at x = -5.5, -4, 4 and 5.5, four trees per column along z, each at
        // a random height from 1 to 1.8.
        Instantiate(treePrefab, new Vector3(-4, Random.Range(1.0f, 1.8f), 23), Quaternion.identity);
        Instantiate(treePrefab, new Vector3(-4, Random.Range(1.0f, 1.8f), 14), Quaternion.identity);
        Instantiate(treePrefab, new Vector3(-4, Random.Range(1.0f, 1.8f), 6), Quaternion.identity);
        
        Instantiate(treePrefab, new Vector3(-4, Random.Range(1.0f, 1.8f), -4), Quaternion.identity);
        

        Instantiate(treePrefab, new Vector3(-5.5f, Random.Range(1.0f, 1.8f), 24), Quaternion.identity);
        Instantiate(treePrefab, new Vector3(-5.5f, Random.Range(1.0f, 1.8f), 15), Quaternion.identity);
        Instantiate(treePrefab, new Vector3(-5.5f, Random.Range(1.0f, 1.8f), 6), Quaternion.identity);
        Instantiate(treePrefab, new Vector3(-5.5f, Random.Range(1.0f, 1.8f), -2), Quaternion.identity);





        Instantiate(treePrefab, new Vector3(4, Random.Range(1.0f, 1.8f), 24), Quaternion.identity);
        Instantiate(treePrefab, new Vector3(4, Random.Range(1.0f, 1.8f), 13), Quaternion.identity);
        Instantiate(treePrefab, new Vector3(4, Random.Range(1.0f, 1.8f), 3), Quaternion.identity);
        Instantiate(treePrefab, new Vector3(4, Random.Range(1.0f, 1.8f), -6), Quaternion.identity);

        Instantiate(treePrefab, new Vector3(5.5f, Random.Range(1.0f, 1.8f), 23), Quaternion.identity);
        Instantiate(treePrefab, new Vector3(5.5f, Random.Range(1.0f, 1.8f), 15), Quaternion.identity);
        Instantiate(treePrefab, new Vector3(5.5f, Random.Range(1.0f, 1.8f), 6), Quaternion.identity);
        Instantiate(treePrefab, new Vector3(5.5f, Random.Range(1.0f, 1.8f), -2), Quaternion.identity);

        wolf = new GameObject[5];

        for (int q = 0; q < wolf.Length; q++)
        {
            // x = q - 2 maps indices 0..4 to lanes -2..2; wolves wait hidden at z = 30.
            wolf[q] = Instantiate(wolfPrefab, new Vector3(q - 2, 0.83f, 30), Quaternion.identity);
            wolf[q].gameObject.SetActive(false);
        }

        generateWolf = true;

        obstacles = new GameObject[5];

        for (int w = 0; w < obstacles.Length; w++)
        {
            // The random tilt is about z only, which keeps the local z axis on the world z axis
            // that Obstacle moves along.
            obstacles[w] = Instantiate(obstaclePrefab, new Vector3(w - 2, 0.5f, -15), Quaternion.Euler(0f, 0f, Random.Range(0, 360)));
            obstacles[w].gameObject.SetActive(false);
        }

        generateObstacles = true;

        
        // Integer Random.Range excludes its upper bound, so this y is always 1; ObstaclesGenerate
        // repositions the coin before showing it.
        coin = Instantiate(coinPrefab, new Vector3(0, Random.Range(1, 2), -15), Quaternion.identity);
        coin.SetActive(false);



        particleLeft.SetActive(false);
        particleRight.SetActive(false);


        audio = GetComponent<AudioSource>();


        // A missing sound setting defaults to on; a stored value other than 0 or 1 leaves the
        // sprites and volume as set in the scene.
        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 1);
        }
        if(PlayerPrefs.GetInt("sound") == 1)
        {
            zvukMenu.GetComponent<Image>().sprite = zvukImage[1];
            zvukReset.GetComponent<Image>().sprite = zvukImage[1];

            AudioListener.volume = 1;

            
        }
        else if(PlayerPrefs.GetInt("sound") == 0)
        {
            zvukMenu.GetComponent<Image>().sprite = zvukImage[0];
            zvukReset.GetComponent<Image>().sprite = zvukImage[0];

            AudioListener.volume = 0;
        }


        // Control defaults to 1, the on-screen buttons; controlImage index 0 pairs with false and
        // index 1 with true.
        if (!PlayerPrefs.HasKey("control"))
        {
            PlayerPrefs.SetInt("control", 1);
        }
        if (PlayerPrefs.GetInt("control") == 0)
        {
            typOvladania = false;

            controlMenu.GetComponent<Image>().sprite = controlImage[0];
            controlReset.GetComponent<Image>().sprite = controlImage[0];
        }
        else if (PlayerPrefs.GetInt("control") == 1)
        {
            typOvladania = true;

            controlMenu.GetComponent<Image>().sprite = controlImage[1];
            controlReset.GetComponent<Image>().sprite = controlImage[1];
        }

        if (!PlayerPrefs.HasKey("distance"))
        {
            PlayerPrefs.SetInt("distance", 0);
        }

        if (!PlayerPrefs.HasKey("coins"))
        {
            PlayerPrefs.SetInt("coins", 0);
        }
        coinText.text = "" + PlayerPrefs.GetInt("coins");

        if (!PlayerPrefs.HasKey("gamesplayed"))
        {
            PlayerPrefs.SetInt("gamesplayed", 0);
        }
        // Both info panels show the same best-distance and games-played text.
        infoMenu.text = "BEST DISTANCE: " + PlayerPrefs.GetInt("distance") + "\nGAMES PLAYED: " + PlayerPrefs.GetInt("gamesplayed");
        infoCharacters.text = infoMenu.text;


        if (!PlayerPrefs.HasKey("actualchar"))
        {
            PlayerPrefs.SetInt("actualchar", 0);
        }

        // By default only character 0 is marked available; actualchar selects the body that
        // SwitchBodyPlayer enables.
        if (!PlayerPrefs.HasKey("char0"))
        {
            PlayerPrefs.SetInt("char0", 1);
        }
        if (!PlayerPrefs.HasKey("char1"))
        {
            PlayerPrefs.SetInt("char1", 0);
        }
        if (!PlayerPrefs.HasKey("char2"))
        {
            PlayerPrefs.SetInt("char2", 0);
        }
        if (!PlayerPrefs.HasKey("char3"))
        {
            PlayerPrefs.SetInt("char3", 0);
        }
        if (!PlayerPrefs.HasKey("char4"))
        {
            PlayerPrefs.SetInt("char4", 0);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // While paused no screen logic runs, but the Android quit check below still does.
        if (!pause)
        {
            switch (gameState)
            {
                case 0:


                    menuCanvas.SetActive(true);
                    gameCanvas.SetActive(false);
                    character.gameObject.SetActive(false);
                    characterCanvas.SetActive(false);

                    break;
                case 1:
                    // Alive: show the game HUD, and show the touch buttons only when typOvladania
                    // is set.
                    if (!gameOver)
                    {
                        menuCanvas.SetActive(false);
                        gameCanvas.SetActive(true);
                        character.gameObject.SetActive(true);
                        characterCanvas.SetActive(false);

                        leftButton.SetActive(typOvladania);
                        rightButton.SetActive(typOvladania);
                        jumpButton.SetActive(typOvladania);

                        
                        
                    }
                    else if (isOdpocet <= 0)
                    {


                        // Dead with the countdown finished: replace the HUD and continue panel
                        // with the restart screen.
                        heart.SetActive(false);

                        restartCanvas.SetActive(true);
                        gameCanvas.SetActive(false);
                        coin.SetActive(false);
                        characterCanvas.SetActive(false);

                        continueCanvas.SetActive(false);
                    }



                    if (!gameOver)
                    {
                        // Spawning starts past 5 m, and below that only the tutorial shows. At
                        // exactly 5 neither branch runs, so the tutorial keeps its current state.
                        if (scoreDistance > 5)
                        {
                            if (tutorialHelp.active)
                            {
                                tutorialHelp.SetActive(false);
                            }
                            if (generateWolf)
                            {

                                // Each lane gets a wolf on a coin flip. Once four lanes come up
                                // empty the pass restarts from lane 0 (q = -1 becomes 0 after the
                                // increment), so a finished row has at least two wolves. Example:
                                // empty, empty, wolf, empty, empty reaches four at lane 4 and
                                // redraws all five lanes.
                                pocGeneratedWolf = 0;
                                for (int q = 0; q < wolf.Length; q++)
                                {
                                    generujWolf = Random.Range(0, 2);

                                    if (generujWolf == 1)
                                    {

                                        wolf[q].gameObject.SetActive(true);

                                    }
                                    else if (generujWolf == 0)
                                    {

                                        wolf[q].gameObject.SetActive(false);
                                        pocGeneratedWolf++;

                                    }

                                    if (pocGeneratedWolf >= 4)
                                    {
                                        q = -1;
                                        pocGeneratedWolf = 0;
                                    }
                                }

                                generateWolf = false;
                            }


                            // The wave is built once per request, so a new wave appears only after
                            // the flag is raised again.
                            if (generateObstacles)
                            {

                                ObstaclesGenerate();

                                generateObstacles = false;

                            }

                        }
                        else if (scoreDistance >= 0 && scoreDistance < 5)
                        {
                            if(!tutorialHelp.active)
                            {
                                tutorialHelp.SetActive(true);
                            }
                            
                        }


                        restartCanvas.SetActive(false);

                        heart.SetActive(true);

                        // The coin count is reloaded from PlayerPrefs on every living frame.
                        coinText.text = "" + PlayerPrefs.GetInt("coins");


                        // Speed rises once at each multiple of 25 m and is capped at 5: 25 m gives
                        // 1, 125 m gives 5, and 150 m leaves it at 5.
                        if (scoreDistance > 0  && scoreDistance % 25 == 0)
                        {
                            if (!zmenGameSpeed && gameSpeed < 5)
                            {
                                gameSpeed++;
                                zmenGameSpeed = true;
                            }
                        }
                        else
                        {
                            zmenGameSpeed = false;
                        }

                    }
                    else
                    {
                        particleLeft.SetActive(false);
                        particleRight.SetActive(false);


                        // The countdown waits until layer 0 of the player's animator is in one of
                        // the two death states.
                        if (player.anim.GetCurrentAnimatorStateInfo(0).IsName("DeadPig") || player.anim.GetCurrentAnimatorStateInfo(0).IsName("PotknutieDead"))
                        {
                            if (isOdpocet > 0 )
                            {
                                // The countdown is held while a video plays; if reklama is set,
                                // the run continues at once instead.
                                if (isVideoPlayNotPause == false)
                                {
                                    if (reklama == false)
                                    {
                                        isOdpocet -= 2.2f * Time.deltaTime;

                                    }
                                    else
                                    {
                                        PokracujRestart();
                                    }
                                    
                                }

                                // Shown only while a continue is still available; the cast
                                // truncates, so 8.6 displays as 8.
                                if (pokracujReset > 0)
                                {
                                    continueCanvas.SetActive(true);
                                    

                                    continueText.text = "" + (int)isOdpocet + "  CONTINUE?";
                                }
                                
                            }
                            else if (isOdpocet <= 0)
                            {
                                // Countdown over: fill the restart screen with the stored stats,
                                // the record badge and this run's distance, clear the warnings,
                                // and hold isOdpocet at exactly 0 so the restart-screen branch
                                // above takes over.
                                infoReset.text = "BEST DISTANCE: " + PlayerPrefs.GetInt("distance") + "\nGAMES PLAYED: " + PlayerPrefs.GetInt("gamesplayed");

                                if (newRekord)
                                {
                                    record.SetActive(true);
                                }
                                else
                                {
                                    record.SetActive(false);
                                }
                                infoCharacters.text = infoReset.text;


                                scoreDeadText.text = "" + scoreDistance + "m";


                                showHrozba = false;
                                isOdpocet = 0;
                                
                            }
                            
                            
                        }



                    }

                    // Runs both alive and dead, so warnings expire or get hidden after death too.
                    ShowHrozba();

                    break;
                case 2:


                    characterCanvas.SetActive(true);

                    menuCanvas.SetActive(false);
                    gameCanvas.SetActive(false);
                    character.gameObject.SetActive(false);
                    restartCanvas.SetActive(false);

                    break;
            }
        }
        // Runs even while paused, so the back key can always quit on Android.
        AndroidButtonsQuit();
    }




    /// <summary>
    /// Builds one obstacle wave. Each lane gets an obstacle on a coin flip, using the same
    /// restart-after-four-empty rule as the wolf row, so at least two lanes are blocked. The coin
    /// goes to lane poziciaCoin, raised above an obstacle if one shares that lane. The warnings
    /// show either lane positions plus the coin marker, or only neznamaHrozba when showTypHrozba is
    /// set.
    /// </summary>
    void ObstaclesGenerate()
    {
        poziciaCoin = Random.Range(0, 5);

        prekazka = false;

        pocGeneratedObstacles = 0;


        for (int w = 0; w < obstacles.Length; w++)
        {
            generujObstacle = Random.Range(0, 2);

            if (generujObstacle == 1)
            {

                obstacles[w].gameObject.SetActive(true);
                if (!showTypHrozba)
                {
                    hrozba[w].gameObject.SetActive(true);
                }

                prekazka = true;

            }
            else if (generujObstacle == 0)
            {

                obstacles[w].gameObject.SetActive(false);
                if (!showTypHrozba)
                {
                    hrozba[w].gameObject.SetActive(false);
                }

                prekazka = false;

                pocGeneratedObstacles++;

            }

            // After a restart w becomes -1, so the coin check below cannot match until the new
            // pass reaches the coin lane, where the coin is placed again using that pass's
            // obstacle.
            if (pocGeneratedObstacles >= 4)
            {
                w = -1;

                pocGeneratedObstacles = 0;
            }


            
            // Example: poziciaCoin 3 with an obstacle in lane 3 puts the coin at (1, 2.1, -15).
            if (poziciaCoin == w)
            {

                coin.SetActive(true);

                if (prekazka)
                {
                    coin.transform.position = new Vector3(w - 2, 2.1f, -15);
                }
                else
                {
                    coin.transform.position = new Vector3(w - 2, Random.Range(1, 2), -15);
                }

                
                if (!showTypHrozba)
                {
                    // The lane offset is halved for the marker, so lane 4 gives x = 1 and lane 0
                    // gives x = -1.
                    coinHrozba.transform.position = new Vector3((poziciaCoin - 2.0f) / 2.0f, coinHrozba.transform.position.y, coinHrozba.transform.position.z);
                    coinHrozba.gameObject.SetActive(true);
                }


            }
            if (showTypHrozba)
            {
                neznamaHrozba.gameObject.SetActive(true);
            }
        }

        // Only a wave that starts with no warning showing updates the warning mode. The first four
        // such waves keep lane warnings, and after that each one picks the mode by a coin flip.
        // The new mode applies from the next wave, because this wave's markers were already set
        // above.
        if(!showHrozba)
        {
            if(pocPreNepoznamHrozbu < 4)
            {
                pocPreNepoznamHrozbu++;
            }
            else
            {
                if (Random.value >= 0.5)
                {
                    showTypHrozba = true;
                }
                else
                {
                    showTypHrozba = false;
                }
            }

            

            showHrozba = true;
        }
    }


    /// <summary>
    /// Hides every marker when no warning is active, and otherwise counts the display time down.
    /// Example: at gameSpeed 3 the next warning lasts 1.5 - 0.6 = 0.9 s, and at 5 it lasts 0.5 s.
    /// The markers disappear on the frame after the timer expires.
    /// </summary>
    void ShowHrozba()
    {
        if (!showHrozba)
        {
            for (int y = 0; y < hrozba.Length; y++)
            {
                hrozba[y].gameObject.SetActive(false);
            }
            coinHrozba.gameObject.SetActive(false);

            neznamaHrozba.gameObject.SetActive(false);
        }
        else if(showHrozba)
        {
            hrozbaTime -= Time.deltaTime;
            if(hrozbaTime < 0)
            {
                hrozbaTime = 1.5f - gameSpeed * 0.2f;
                showHrozba = false;
            }
        }
    }





    /// <summary>
    /// Handles UI button ids: 0 starts a run, 1 toggles sound, 2 opens the character screen, 3
    /// leaves it, 4 pauses, 5 resumes, 6 to 11 open external pages, and 12 toggles the control
    /// type.
    /// </summary>
    public void MenuButtons(int id)
    {
        switch (id)
        {
            case 0:
                gameState = 1;
                Restart();

                player.TimeStamp();
                

                particleLeft.SetActive(true);
                particleRight.SetActive(true);
                
                break;
            case 1:
                // Switches between 1 and 0, updating both sound buttons and the global listener
                // volume together.
                if(PlayerPrefs.GetInt("sound") == 1)
                {
                    PlayerPrefs.SetInt("sound", 0);

                    zvukMenu.GetComponent<Image>().sprite = zvukImage[0];
                    zvukReset.GetComponent<Image>().sprite = zvukImage[0];

                    AudioListener.volume = 0;
                }
                else if(PlayerPrefs.GetInt("sound") == 0)
                {
                    PlayerPrefs.SetInt("sound", 1);

                    zvukMenu.GetComponent<Image>().sprite = zvukImage[1];
                    zvukReset.GetComponent<Image>().sprite = zvukImage[1];

                    AudioListener.volume = 1;
                }


                break;
            case 2:

                
                // Remember the calling screen; case 3 returns only to 0 or 1, so any other value
                // leaves gameState at 2.
                oldstate = gameState;
                gameState = 2;
                break;
            case 3:

                if(oldstate == 0)
                {
                    gameState = 0;
                }
                else if(oldstate == 1)
                {
                    gameState = 1;
                }
                break;
            case 4:

                Pause(true);

                break;
            case 5:

                player.TimeStamp();

                Pause(false);

                break;

            case 6:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.firstgame");
                break;
            case 7:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.secondgame");
                break;
            case 8:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.thirdgame");
                break;
            case 9:
                Application.OpenURL("https://www.facebook.com/ExampleStudio");
                break;
            case 10:
                Application.OpenURL("https://twitter.com/ExampleStudio");
                break;
            case 11:
                Application.OpenURL("https://www.instagram.com/example.studio/");
                break;
            case 12: 
                // Works like case 1 for the control type; the new typOvladania shows or hides the
                // touch buttons on the next alive frame.
                if(PlayerPrefs.GetInt("control") == 1)
                {
                    PlayerPrefs.SetInt("control", 0);

                    controlMenu.GetComponent<Image>().sprite = controlImage[0];
                    controlReset.GetComponent<Image>().sprite = controlImage[0];

                    typOvladania = false;
                }
                else if(PlayerPrefs.GetInt("control") == 0)
                {
                    PlayerPrefs.SetInt("control",1);

                    controlMenu.GetComponent<Image>().sprite = controlImage[1];
                    controlReset.GetComponent<Image>().sprite = controlImage[1];

                    typOvladania = true;
                }


                break;
        }
    }

    /// <summary>
    /// Disables every UV and body, then enables the pair at actualchar. The body array may be
    /// shorter than uvs, hence the bounds check, but actualchar must still be a valid index into
    /// both.
    /// </summary>
    void SwitchBodyPlayer()
    {
        for (int f = 0; f < playerBody.uvs.Length; f++)
        {
            playerBody.uvs[f].enabled = false;
            if (f < player.body.Length)
            {
                player.body[f].SetActive(false);
            }
        }
        playerBody.uvs[PlayerPrefs.GetInt("actualchar")].enabled = true;
        player.body[PlayerPrefs.GetInt("actualchar")].SetActive(true);
    }


    /// <summary>
    /// Starts a fresh run. It clears distance, speed, spawn and warning state, resets the player,
    /// applies the chosen body, hides and parks the obstacles, and counts one more game played.
    /// With reklama set the run gets lives = 2, countdown 4 and no continue offer; otherwise it
    /// gets lives = 1, countdown 9 and one continue.
    /// </summary>
    public void Restart()
    {
        gameOver = false;

        

        if(reklama)
        {
            lives = 2;
            
            reklama = false;

            pokracujReset = 0;

            isOdpocet = 4;
        }
        else
        {
            lives = 1;

            pokracujReset = 1;

            isOdpocet = 9;
        }

        scoreDistance = 0;

        gameSpeed = 0;
        zmenGameSpeed = false;

        generateWolf = true;

        showHrozba = false;
        hrozbaTime = 1.5f;
        showTypHrozba = false;
        pocPreNepoznamHrozbu = 0;

        newRekord = false;


        player.Reset();


        SwitchBodyPlayer();

        generateObstacles = true;


        for (int w = 0; w < obstacles.Length; w++)
        {
            obstacles[w].gameObject.SetActive(false);
            // Only z is reset, so each obstacle keeps its lane x and height.
            obstacles[w].gameObject.transform.position = new Vector3(obstacles[w].gameObject.transform.position.x, obstacles[w].gameObject.transform.position.y, -15);
        }

        PlayerPrefs.SetInt("gamesplayed", PlayerPrefs.GetInt("gamesplayed") + 1);

        gameState = 1;

        particleLeft.SetActive(true);
        particleRight.SetActive(true);
    }



    /// <summary>
    /// Continues the current run after death. Unlike Restart, it keeps scoreDistance, gameSpeed and
    /// the games-played count, calls player.PokracujReset, and clears pokracujReset so a second
    /// continue is never offered. The obstacles are parked again and a new wave is requested.
    /// </summary>
    public void PokracujRestart()
    {
        isOdpocet = 4;
        gameOver = false;
        lives = 0;

        newRekord = false;

        reklama = false;



        player.PokracujReset();

        pokracujReset = 0;

        generateObstacles = true;


        for (int w = 0; w < obstacles.Length; w++)
        {
            obstacles[w].gameObject.SetActive(false);
            obstacles[w].gameObject.transform.position = new Vector3(obstacles[w].gameObject.transform.position.x, obstacles[w].gameObject.transform.position.y, -15);
        }


        continueCanvas.SetActive(false);

        gameState = 1;

        particleLeft.SetActive(true);
        particleRight.SetActive(true);
    }




    /// <summary>
    /// Sets the shared pause flag that Update and Obstacle read, toggles the pause panel, and
    /// pauses or resumes the AudioSource.
    /// </summary>
    public void Pause(bool pauseStatus)
    {

        pause = pauseStatus;


        if (pause)
        {
            pause = true;
            pauseCanvas.SetActive(true);
            audio.Pause();
        }
        else if (!pause)
        {
            pause = false;
            pauseCanvas.SetActive(false);
            audio.UnPause();
        }

    }



    /// <summary>
    /// Unity calls this when the app is paused or resumed. Pausing mid-game shows the pause panel,
    /// so the run waits for the resume button; on other screens pause is cleared instead. Resuming
    /// changes nothing, and the whole method is skipped while isVideoPlayNotPause is set.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {

        if (isVideoPlayNotPause == false)
        {



            if (pauseStatus)
            {
                if (gameState == 1)
                {
                    pause = true;
                    pauseCanvas.SetActive(true);
                    audio.Pause();
                }
                else
                {
                    pause = false;
                    // The canvas and audio are touched only once Start has fetched the
                    // AudioSource.
                    if (audio != null)
                    {
                        pauseCanvas.SetActive(false);
                        audio.UnPause();
                    }
                }
            }




        }




    }






    /// <summary>
    /// On Android the back key, read as Escape, quits the app; the menu key is checked but has no
    /// effect.
    /// </summary>
    void AndroidButtonsQuit()
    {
        //Android Back Button:
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
                return;
            }

            //Android Menu Button:
            if (Input.GetKey(KeyCode.Menu))
            {
                return;
            }
        }
    }




}
