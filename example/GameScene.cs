/*
 * Builds a text-driven copy of the game's scene on the stub engine and plays it from typed
 * commands. Load creates the objects, canvases and components, assigns them into fields of
 * GameController, PlayerController, CharacterChange and Ads, and fills a table from button names
 * to the calls those buttons make. Command turns one line into touches, held keys, a pause
 * message, a network or ad setting, or a queued button tap, then advances the engine by fixed
 * frames. Render reads the resulting objects back as text. Load must run first; Command and Render
 * then share the screens list, the tap table and the queue of the EventSystem made in Load.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// The game's scene, wired as the Unity editor wires it, and the engine's side of playing it:
/// taps on the buttons on screen, swipes, keys, leaving and returning to the app, and the screen.
/// Art and sounds are blank placeholders with a name.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Fixed frame length of 60 frames a second; "wait" divides by it, so "wait 1" runs
    /// Math.Round(1 / (1/60)) = 60 frames.
    /// </summary>
    public const float frameSeconds = 1f / 60;

    public GameController game;
    public PlayerController player;
    public CharacterChange characterChange;
    public Ads ads;
    public PlayServices playServices;

    /// <summary>
    /// Canvases in creation order, plus the lone coin text; Render prints the active ones in this
    /// order.
    /// </summary>
    readonly List<GameObject> screens = new List<GameObject>();
    /// <summary>
    /// Keys are the object names of buttons, because Command runs an action only when an active
    /// Image object with exactly that name exists.
    /// </summary>
    readonly Dictionary<string, Action> taps = new Dictionary<string, Action>();
    EventSystem eventSystem;

    public static GameScene Load()
    {
        // Float parsing in "wait" and the number formats in Render follow the current culture, so
        // fixing it to invariant keeps "0.5" and "1.00 s" the same on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        GameScene scene = new GameScene();
        // Made before every other object, so Engine.Frame, which visits scripts in creation order,
        // runs this Update and its queued taps before the game's scripts update in the same frame.
        scene.eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject controller = new GameObject("GameController");
        controller.AddComponent<AudioSource>();
        GameController game = scene.game = controller.AddComponent<GameController>();

        GameObject menu = scene.NewCanvas("menu", true);
        game.infoMenu = Label(menu, "info");
        scene.playServices = new GameObject("PlayServices").AddComponent<PlayServices>();
        scene.playServices.text = Label(menu, "signed in");
        game.zvukMenu = Picture(menu, "sound");
        game.controlMenu = Picture(menu, "control");
        // Kept so the glow component can be added to it further down, together with the restart
        // screen's characters button.
        GameObject charactersMenu = Picture(menu, "characters");
        // Plain pictures; only their names matter, since Command matches a tap to an active
        // picture of the same name, whichever canvas it is on.
        foreach (string button in new[] { "play", "achievements", "leaderboards", "store1", "store2", "store3", "facebook", "twitter", "instagram" })
        {
            Picture(menu, button);
        }

        GameObject gameCanvas = game.gameCanvas = scene.NewCanvas("game", false);
        Text score = Label(gameCanvas, "score");
        Text lives = Label(gameCanvas, "lives");
        game.heart = Picture(gameCanvas, "heart");
        Picture(gameCanvas, "pause");
        game.leftButton = Picture(gameCanvas, "left");
        game.rightButton = Picture(gameCanvas, "right");
        game.jumpButton = Picture(gameCanvas, "jump");
        game.tutorialHelp = Picture(gameCanvas, "tutorial");
        // Five lane warnings; the name subtracts 2 from the index, so index 0 is "warning lane -2"
        // and index 4 is "warning lane 2".
        game.hrozba = new GameObject[5];
        for (int lane = 0; lane < 5; lane++)
        {
            game.hrozba[lane] = Picture(gameCanvas, "warning lane " + (lane - 2));
        }
        game.coinHrozba = Picture(gameCanvas, "coin warning");
        game.neznamaHrozba = Picture(gameCanvas, "unknown warning");

        GameObject restart = game.restartCanvas = scene.NewCanvas("restart", false);
        game.scoreDeadText = Label(restart, "score");
        game.infoReset = Label(restart, "info");
        game.record = Picture(restart, "record");
        game.zvukReset = Picture(restart, "sound");
        game.controlReset = Picture(restart, "control");
        GameObject charactersRestart = Picture(restart, "characters");
        foreach (string button in new[] { "play", "achievements", "leaderboards" })
        {
            Picture(restart, button);
        }
        // The restart screen's ad button and message are kept for the Ads object, which gets them
        // as its second button and text.
        GameObject video2 = Picture(restart, "video2");
        Text adText2 = Label(restart, "ad message");

        GameObject characterCanvas = game.characterCanvas = scene.NewCanvas("characters", false);
        CharacterChange characterChange = scene.characterChange = characterCanvas.AddComponent<CharacterChange>();
        characterCanvas.AddComponent<AudioSource>();
        // One slot per character index 0 to 4, filled in the loop below.
        characterChange.heads = new GameObject[5];
        characterChange.names = new GameObject[5];
        characterChange.coins = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // The object is named "char i" but shows sprite "head i", so Render prints it as, for
            // example, "char 0: head0".
            characterChange.heads[i] = Picture(characterCanvas, "char " + i, "head" + i);
            characterChange.names[i] = Label(characterCanvas, "name " + i, "CHARACTER " + i).gameObject;
            // A price label is made only for a positive entry of CharacterChange.cena; otherwise
            // that slot of coins stays null.
            if (CharacterChange.cena[i] > 0)
            {
                characterChange.coins[i] = Label(characterCanvas, "price " + i, "" + CharacterChange.cena[i]).gameObject;
            }
        }
        game.infoCharacters = Label(characterCanvas, "info");
        Picture(characterCanvas, "back");
        characterChange.nakup = Clip("buy");
        characterChange.nonakup = Clip("no money");
        characterChange.gameController = game;

        game.pauseCanvas = scene.NewCanvas("paused", false);
        Picture(game.pauseCanvas, "resume");

        game.continueCanvas = scene.NewCanvas("continue", false);
        game.continueText = Label(game.continueCanvas, "countdown");
        GameObject video = Picture(game.continueCanvas, "video");
        Text adText = Label(game.continueCanvas, "ad message");

        // Has no parent and sits in screens itself, so Render prints its own text instead of
        // listing children.
        game.coinText = new GameObject("coins").AddComponent<Text>();
        scene.screens.Add(game.coinText.gameObject);
        game.menuCanvas = menu;
        game.zvukImage = new[] { Art("sound off"), Art("sound on") };
        game.controlImage = new[] { Art("swipes"), Art("buttons") };
        foreach (GameObject button in new[] { charactersMenu, charactersRestart })
        {
            ButtonCharacters glow = button.AddComponent<ButtonCharacters>();
            glow.tlacidlo = button;
            glow.image = new[] { Art("characters"), Art("characters glow") };
            glow.animator = button.AddComponent<Animator>();
        }

        Ads ads = scene.ads = new GameObject("Ads").AddComponent<Ads>();
        // Parameter and state come in pairs: setting isPlus moves the heart's animator from
        // "Heart" to "HeartPlus".
        ads.animHearPlus = NewAnimator(game.heart, "Heart", "isPlus", "HeartPlus");
        ads.videoButton = video;
        ads.videoButton2 = video2;
        ads.text = adText;
        ads.text2 = adText2;

        // Centred at y 0.5 with a box 1 high, so its bottom meets the ground's top at y 0; Render
        // subtracts the 0.5 and prints height 0.
        GameObject pig = game.character = Make("Player", null, 0, 0.5f, 0);
        PlayerController player = scene.player = game.player = pig.AddComponent<PlayerController>();
        // The rigidbody makes Engine.Physics pull the pig down each frame and stand it on the
        // solid ground box.
        pig.AddComponent<Rigidbody>();
        pig.AddComponent<AudioSource>();
        Box(pig, 0.8f, 1, 0.8f, false);
        game.playerBody = pig.AddComponent<PlayerUV>();
        game.playerBody.uvs = Looks(pig, 6);
        player.body = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            player.body[i] = Make("body " + i, pig, 0, 0, 0);
        }
        player.scoreText = score;
        player.liveText = lives;
        // Two pairs: isDead leads to DeadPig and isDeadPotkol leads to PotknutieDead; the default
        // state is RunPig.
        player.anim = NewAnimator(pig, "RunPig", "isDead", "DeadPig", "isDeadPotkol", "PotknutieDead");
        player.particle = Make("run particles", pig, 0, 0, 0);
        // Prefab takes these templates out of the scene, so they never run or collide themselves;
        // only copies of them can.
        player.explosion = Engine.Prefab(new GameObject("explosion"));
        player.deadByWolfExplosion = Engine.Prefab(new GameObject("dead by wolf"));
        player.deadByObstacleExplosion = Engine.Prefab(new GameObject("dead by obstacle"));
        // Five clips, named "jump 0" to "jump 4".
        player.jumpSound = Enumerable.Range(0, 5).Select(i => Clip("jump " + i)).ToArray();
        player.switchSound = Clip("switch");
        player.coinSound = Clip("coin");
        player.ouchSound = Clip("ouch");
        player.stoSound = Clip("hundred coins");
        player.wolfsSound = Clip("wolves");
        player.wolfJump = Clip("wolf jump");
        player.fallSound = Clip("fall");
        player.fallDeadSound = Clip("fall dead");

        GameObject camera = new GameObject("Main Camera");
        player.animCamera = NewAnimator(camera, "Camera");
        camera.AddComponent<FPSDisplay>();
        game.particleLeft = new GameObject("particle left");
        game.particleRight = new GameObject("particle right");

        // A solid box centred at y -0.5 and z 5, 6 wide, 1 high and 60 long: it spans x -3 to 3
        // and z -25 to 35, with its top at y 0.
        Box(Make("ground", null, 0, -0.5f, 5), 6, 1, 60, false);
        // A trigger 0.1 high at y 0; the pig, 1 high, overlaps it while |y - 0| < (1 + 0.1) / 2 =
        // 0.55, that is while its printed height is below 0.05.
        Box(Make("TriggerGround", null, 0, 0, 5), 6, 0.1f, 60, true);
        // A trigger 1 deep at z 28.5; a 0.8 box overlaps it while |z - 28.5| < 0.9, so from z 27.6
        // to 29.4.
        Box(Make("TriggerObstacle", null, 0, 1, 28.5f), 6, 6, 1, true);
        // Has no collider; its only part in play is its two looks, which Render prints.
        GameObject stump = Make("stump", null, -3, 0.5f, 0);
        stump.AddComponent<PenFarba>().uvs = Looks(stump, 2);

        GameObject wolf = Engine.Prefab(new GameObject("wolf"));
        wolf.AddComponent<Wolf>().anim = NewAnimator(wolf, "WolfRun");
        Box(wolf, 0.8f, 0.8f, 0.8f, true);
        game.wolfPrefab = wolf;
        GameObject obstacle = Engine.Prefab(new GameObject("obstacle"));
        obstacle.AddComponent<Obstacle>();
        Box(obstacle, 0.8f, 0.8f, 0.8f, true);
        game.obstaclePrefab = obstacle;
        GameObject tree = Engine.Prefab(new GameObject("Tree"));
        tree.AddComponent<Tree>().uvs = Looks(tree, 3);
        game.treePrefab = tree;
        GameObject coin = Engine.Prefab(new GameObject("Coin"));
        coin.AddComponent<Coin>();
        Box(coin, 0.5f, 0.5f, 0.5f, true);
        game.coinPrefab = coin;

        // The index here is the id handed to MenuButtons, so "play" is 0 and "control" is 12;
        // reordering the array changes which id each button sends.
        string[] menuButtons = { "play", "sound", "characters", "back", "pause", "resume", "store1", "store2", "store3", "facebook", "twitter", "instagram", "control" };
        for (int i = 0; i < menuButtons.Length; i++)
        {
            // A fresh copy per pass, because the lambdas would otherwise all capture the one loop
            // variable and see its final value, 13.
            int id = i;
            scene.taps[menuButtons[i]] = () => game.MenuButtons(id);
        }
        for (int i = 0; i < 5; i++)
        {
            int typ = i;
            scene.taps["char " + i] = () => characterChange.changeCharacter(typ);
        }
        // The jump, left and right buttons send 0, 1 and 2 to the same input method.
        scene.taps["jump"] = () => player.InputButtons(0);
        scene.taps["left"] = () => player.InputButtons(1);
        scene.taps["right"] = () => player.InputButtons(2);
        // The continue screen's video button sends 0, the restart screen's video2 sends 1.
        scene.taps["video"] = () => ads.ShowRewardedAd(0);
        scene.taps["video2"] = () => ads.ShowRewardedAd(1);
        scene.taps["achievements"] = () => scene.playServices.onClickShowAchievements();
        scene.taps["leaderboards"] = () => scene.playServices.onClickShowLeaderBords();
        return scene;
    }

    /// <summary>
    /// Runs one command, then one frame (wait and swipe run more).
    /// </summary>
    public void Command(string line)
    {
        // Empty entries are dropped and the words rejoined with single spaces, so "key   escape"
        // matches "key escape".
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = string.Join(" ", words);
        // "wait 0.5" runs 30 frames and "wait 0" none; a wait whose number fails to parse falls
        // through to "unknown command" and one frame.
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out float seconds))
        {
            for (int frame = 0; frame < Math.Round(seconds / frameSeconds); frame++)
            {
                Engine.Frame(frameSeconds);
            }
            return;
        }
        // From the centre of the 1080 by 1920 screen, three frames: Began at the start, then Moved
        // and Ended 200 pixels away; an unknown direction falls through to "unknown command".
        if (words.Length == 2 && words[0] == "swipe" && swipes.TryGetValue(words[1], out Vector2 move))
        {
            Vector2 start = new Vector2(540, 960), end = new Vector2(start.x + move.x, start.y + move.y);
            Swipe(TouchPhase.Began, start);
            Swipe(TouchPhase.Moved, end);
            Swipe(TouchPhase.Ended, end);
            // Cleared without a further frame, so later frames see no touch and a swipe takes
            // exactly three frames.
            Input.touches = new Touch[0];
            return;
        }
        // The key is held for exactly one frame and released before the next command.
        if (command == "key escape" || command == "key menu")
        {
            Input.keys.Add(command == "key menu" ? KeyCode.Menu : KeyCode.Escape);
            Engine.Frame(frameSeconds);
            Input.keys.Clear();
            return;
        }
        if (command == "home" || command == "return")
        {
            // true for "home" and false for "return", to every running script; the frame at the
            // end of this method then runs.
            Engine.SendMessage("OnApplicationPause", command == "home");
        }
        else if (command == "offline" || command == "online")
        {
            // The stub's Advertisement.IsReady reads this, so "offline" makes ads unavailable.
            Application.internetReachability = command == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        }
        else if (command == "skip" || command == "fail")
        {
            // Sets how only the next shown ad ends; Show sets it back to Finished.
            Advertisement.nextResult = command == "skip" ? ShowResult.Skipped : ShowResult.Failed;
        }
        else if (taps.TryGetValue(command, out Action tap))
        {
            // Queued rather than run now: it runs in the next frame's EventSystem Update, after
            // that frame's Awake, Start and physics, and the button check is made then.
            eventSystem.taps.Enqueue(() =>
            {
                // The object must be active with its parents and carry an Image; a label with the
                // same name does not count.
                if (Engine.scene.Any(button => button.name == command && button.activeInHierarchy && button.GetComponent<Image>() != null))
                {
                    tap();
                }
                else
                {
                    Console.WriteLine("no " + command + " button on the screen");
                }
            });
        }
        else if (command != "")
        {
            Console.WriteLine("unknown command: " + command);
        }
        Engine.Frame(frameSeconds);
    }

    /// <summary>
    /// Offsets in screen pixels, with y growing upward.
    /// </summary>
    static readonly Dictionary<string, Vector2> swipes = new Dictionary<string, Vector2>
    {
        { "left", new Vector2(-200, 0) }, { "right", new Vector2(200, 0) }, { "up", new Vector2(0, 200) }, { "down", new Vector2(0, -200) }
    };

    /// <summary>
    /// Each touch phase gets a frame of its own, so the scripts see Began, Moved and Ended
    /// separately.
    /// </summary>
    static void Swipe(TouchPhase phase, Vector2 position)
    {
        Input.touches = new[] { new Touch { phase = phase, position = position } };
        Engine.Frame(frameSeconds);
    }

    /// <summary>
    /// The screen: active canvases with their texts and images, the pig, what runs at it, the
    /// scenery and the GUI labels.
    /// </summary>
    public string Render()
    {
        // Starts with the clock, for example "== 1.00 s" after 60 frames.
        StringBuilder screen = new StringBuilder("== " + Time.time.ToString("0.00") + " s\n");
        foreach (GameObject canvas in screens.Where(canvas => canvas.activeInHierarchy))
        {
            Text own = canvas.GetComponent<Text>();
            // A canvas that is itself a Text prints that text; any other prints its direct
            // children that are active and show a Text or Image, in creation order, joined by " |
            // ".
            IEnumerable<string> parts = own != null ? new[] { own.text } : Engine.scene
                .Where(part => part.transform.parent == canvas.transform && part.activeInHierarchy)
                .Select(Show).Where(part => part != null);
            screen.AppendLine("[" + canvas.name + "] " + string.Join(" | ", parts));
        }
        GameObject pig = game.character;
        if (pig.activeInHierarchy)
        {
            // Lane is the x position with at most one decimal; height is y minus 0.5, so 0 when
            // standing on the ground.
            screen.AppendLine("pig: lane " + pig.transform.position.x.ToString("0.#") + ", height " + (pig.transform.position.y - 0.5f).ToString("0.##")
                + ", lives " + GameController.lives + ", look " + Look(pig) + ", " + player.anim.currentState);
        }
        // Only copies made by Instantiate carry "(Clone)"; coins also print their height.
        foreach (GameObject thing in Engine.scene.Where(thing => thing.activeInHierarchy && (thing.name == "wolf(Clone)" || thing.name == "obstacle(Clone)" || thing.name == "Coin(Clone)")))
        {
            Vector3 position = thing.transform.position;
            screen.AppendLine(thing.name.Replace("(Clone)", "").ToLowerInvariant() + ": lane " + position.x + ", z " + position.z.ToString("0.0")
                + (thing.name == "Coin(Clone)" ? ", height " + position.y : ""));
        }
        // Trees are listed whether active or not, each as its look and z; the stump always exists,
        // since Load makes it.
        screen.AppendLine("trees (look at z): " + string.Join(" ", Engine.scene.Where(thing => thing.name == "Tree(Clone)")
            .Select(tree => Look(tree) + "@" + tree.transform.position.z.ToString("0.0"))) + "; stump look " + Look(Engine.scene.First(thing => thing.name == "stump")));
        // Labels drawn by OnGUI in the last frame run.
        foreach (string label in GUI.labels)
        {
            screen.AppendLine(label);
        }
        return screen.ToString();
    }

    static string Show(GameObject part)
    {
        // Text is checked first; newlines become " / " to keep each screen on one line.
        Text text = part.GetComponent<Text>();
        if (text != null)
        {
            return part.name + ": " + text.text.Replace("\n", " / ");
        }
        Image image = part.GetComponent<Image>();
        if (image == null)
        {
            // Parts with neither Text nor Image give null and Render drops them.
            return null;
        }
        // The sprite name is printed only when it differs from the object's name, so a sound
        // picture showing "sound off" prints "sound: sound off"; alpha below 1 adds "(faded)".
        string sprite = image.sprite == null || image.sprite.name == part.name ? "" : ": " + image.sprite.name;
        return part.name + sprite + (image.color.a < 1 ? " (faded)" : "");
    }

    static float Look(GameObject gameObject)
    {
        // Reads the offset that the enabled UV copies to the material; look i has offset x i, so
        // this prints i.
        return gameObject.GetComponent<Renderer>().material.mainTextureOffset.x;
    }

    GameObject NewCanvas(string name, bool active)
    {
        GameObject canvas = new GameObject(name);
        // Only the menu starts active; the others stay hidden until the game's scripts switch them
        // on.
        canvas.SetActive(active);
        screens.Add(canvas);
        return canvas;
    }

    static GameObject Make(string name, GameObject parent, float x, float y, float z)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        // A null parent leaves the object at the top level.
        made.transform.parent = parent?.transform;
        return made;
    }

    static Text Label(GameObject canvas, string name, string text = "")
    {
        Text label = Make(name, canvas, 0, 0, 0).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Picture(GameObject canvas, string name, string sprite = null)
    {
        GameObject picture = Make(name, canvas, 0, 0, 0);
        // The sprite is named after the object unless another name is given.
        picture.AddComponent<Image>().sprite = Art(sprite ?? name);
        return picture;
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static Collider Box(GameObject gameObject, float x, float y, float z, bool isTrigger)
    {
        Collider box = gameObject.AddComponent<Collider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = isTrigger;
        return box;
    }

    /// <summary>
    /// An animator whose controller has the default state and, per parameter, the state it leads to.
    /// </summary>
    static Animator NewAnimator(GameObject gameObject, string defaultState, params string[] parameterStates)
    {
        Animator animator = gameObject.AddComponent<Animator>();
        animator.defaultState = defaultState;
        for (int i = 0; i < parameterStates.Length; i += 2)
        {
            // Takes parameter and state in pairs; an odd count throws at i + 1.
            animator.states[parameterStates[i]] = parameterStates[i + 1];
        }
        return animator;
    }

    /// <summary>
    /// A renderer and one UV a look, all switched off; look i shows the texture at offset i.
    /// </summary>
    static UV[] Looks(GameObject gameObject, int count)
    {
        // One renderer for all the looks; each UV writes into its material.
        gameObject.AddComponent<Renderer>();
        UV[] uvs = new UV[count];
        for (int i = 0; i < count; i++)
        {
            uvs[i] = gameObject.AddComponent<UV>();
            uvs[i].offset = new Vector2(i, 0);
            // All disabled, so none writes an offset until a script enables one; look i writes
            // offset (i, 0).
            uvs[i].enabled = false;
        }
        return uvs;
    }
}

/// <summary>
/// Hands the taps on buttons to the scripts in the frame's Update, as Unity's event system does.
/// </summary>
public class EventSystem : MonoBehaviour
{
    public readonly Queue<Action> taps = new Queue<Action>();

    void Update()
    {
        // Drains the whole queue, including taps that a tap enqueues while running.
        while (taps.Count > 0)
        {
            taps.Dequeue()();
        }
    }
}
