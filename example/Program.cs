/*
 * Drives the game scripts without an engine. The constructor gives each behaviour its own game
 * object, fills it with hand-made players, sounds, flags and UI objects, then sends Start once.
 * Each console line becomes one frame in Step: the line's action runs first, then Start again if
 * the scene changed, then Update and, unless time is stopped, FixedUpdate. Input set by a line
 * lasts only that frame, and Report prints the state as one line of space-separated fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does the engine's part: builds the scene in code and runs one frame a typed line.
public class Host
{
    /// <summary>
    /// Only these objects receive Send; the players and life icons built by Make are reached only
    /// through the fields that hold them.
    /// </summary>
    readonly List<GameObject> objects = new();
    AudioManager audioManager;
    CharacterSelectionMenu menu;
    CameraFollow cameraFollow;
    CheckpointController checkpoint;
    PauseMenu pauseMenu;
    UIManager uiManager;

    public Host()
    {
        // Must be set before any LoadScene, which looks the name up here to get the build index; a
        // name missing from the array reports index -1.
        SceneManager.buildOrder = new[] { "MainMenu", "CharacterSelection", "Gameplay", "FinalGameplay" };
        SceneManager.LoadScene("CharacterSelection");
        audioManager = Add<AudioManager>();
        string[] sounds = { "MainMenuMusic", "themeBGM", "finalBGM", "buttonFX", "leftrightFX", "startFX", "pauseEffect", "checkpointEffect" };
        // One source per name, found later by its clip's name; this order also fixes the order of
        // names in Report's playing field.
        audioManager.sounds = sounds.Select(name => new AudioSource { clip = new AudioClip { name = name } }).ToArray();
        // The menu music is already playing when a test starts, so most expected playing lists
        // begin with MainMenuMusic.
        audioManager.Play("MainMenuMusic");
        menu = Add<CharacterSelectionMenu>();
        // Three players, so character choices run from 0 to 2.
        menu.playerObjects = Make("Player", 3);
        // LevelCompleted shares the menu's game object, so Start and click messages sent there
        // reach both scripts, and Report finds it with GetComponent.
        menu.gameObject.AddComponent<LevelCompleted>().scoreText = new GameObject("Score").AddComponent<Text>();
        menu.GetComponent<LevelCompleted>().scoreText.text = "120";
        cameraFollow = Add<CameraFollow>();
        // Chained assignment: the camera starts exactly at its offset, (0, 0, -10).
        cameraFollow.transform.position = cameraFollow.offset = new Vector3(0, 0, -10);
        cameraFollow.smoothFactor = 5;
        cameraFollow.minValues = new Vector3(-20, -20, -10);
        cameraFollow.maxValues = new Vector3(20, 20, -10);
        checkpoint = Add<CheckpointController>();
        // Chained assignment puts the same red sprite on the renderer and in redFlag, so Report
        // shows red until the checkpoint changes it.
        checkpoint.redFlag = checkpoint.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "red" };
        checkpoint.greenFlag = new Sprite { name = "green" };
        pauseMenu = Add<PauseMenu>();
        pauseMenu.pauseMenuUI = new GameObject("PauseMenuUI");
        pauseMenu.pauseMenuUI.SetActive(false);
        pauseMenu.lives = new GameObject("Lives");
        pauseMenu.coinCounter = new GameObject("CoinCounter");
        Add<AudioOfScenes>();
        uiManager = Add<UIManager>();
        uiManager.lifeIcons = Make("Life", 3);
        // Sent last, so every field above is set before any behaviour starts.
        Send("Start");
    }

    T Add<T>() where T : Component, new()
    {
        // The object is named after the component type and joins the list that Send walks;
        // AddComponent also makes the component findable by FindObjectOfType.
        objects.Add(new GameObject(typeof(T).Name));
        return objects.Last().AddComponent<T>();
    }

    static GameObject[] Make(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new GameObject(name + i)).ToArray();
    }

    void Send(string method)
    {
        // Each object calls the method on every one of its components that has it; objects without
        // it are skipped silently.
        objects.ForEach(item => item.SendMessage(method));
    }

    // One frame: the line's own action, Start when the scene changed, then Update and FixedUpdate.
    public string Step(string line)
    {
        string[] words = line.Split(' ');
        string scene = SceneManager.GetActiveScene().name;
        // Matching word and count together sends an extra or missing word to default, e.g. "click"
        // alone.
        switch ((words[0], words.Length))
        {
            // An empty line still runs a full frame.
            case ("", 1):
                break;
            case ("key" or "button", 2):
                // Names stay in Input.down through Update and are cleared at the end of the step,
                // so a key counts as pressed for one frame only.
                Input.down.Add(words[1]);
                break;
            case ("click", 2):
                // Stands in for a UI button: every sent object that has a method of this name runs
                // it.
                Send(words[1]);
                break;
            case ("enter", 2):
                // A fresh object tagged with the word hits only the checkpoint, as a 2D trigger
                // entry would.
                checkpoint.gameObject.SendMessage("OnTriggerEnter2D", new GameObject("Other") { tag = words[1] }.AddComponent<Collider2D>());
                break;
            case ("load", 2):
                SceneManager.LoadScene(words[1]);
                break;
            // Any part that is not a number falls to default.
            case ("move", 4) when float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y) && float.TryParse(words[3], out float z):
                CameraFollow.target.position = new Vector3(x, y, z);
                break;
            default:
                // Returns before the frame runs, so an unknown line changes nothing.
                return "unknown: " + line;
        }
        // Compares with the name taken before the action, so a load or click that changes scene
        // restarts every behaviour, while loading the same scene again does not.
        if (SceneManager.GetActiveScene().name != scene)
        {
            Send("Start");
        }
        Send("Update");
        // While timeScale is 0 FixedUpdate is skipped, but Update still runs.
        if (Time.timeScale > 0)
        {
            Send("FixedUpdate");
        }
        Input.down.Clear();
        return Report();
    }

    string Report()
    {
        Scene scene = SceneManager.GetActiveScene();
        // Names follow the order of the sounds array, not the order sounds started, e.g.
        // playing=MainMenuMusic,buttonFX,pauseEffect.
        string playing = string.Join(",", audioManager.sounds.Where(sound => sound.isPlaying).Select(sound => sound.clip.name));
        // A null scoreText prints an empty score; lifeIcons counts only the icons still active.
        return $"scene={scene.name}({scene.buildIndex}) paused={PauseMenu.GameIsPaused} timeScale={Time.timeScale} character={menu.selectedCharacter} "
            + $"camera={cameraFollow.transform.position} checkpoint={checkpoint.checkpointReached}/{checkpoint.GetComponent<SpriteRenderer>().sprite.name} "
            + $"score={menu.GetComponent<LevelCompleted>().scoreText?.text} pauseMenu={pauseMenu.pauseMenuUI.activeSelf} lives={pauseMenu.lives.activeSelf} "
            + $"coinCounter={pauseMenu.coinCounter.activeSelf} lifeIcons={uiManager.lifeIcons.Count(icon => icon.activeSelf)} playing={playing}";
    }

    public static void Main()
    {
        Host host = new Host();
        // Reads until input ends; once a step requests a quit, its report is followed by "quit"
        // and the loop stops.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(host.Step(line));
            if (Application.quitRequested)
            {
                Console.WriteLine("quit");
                return;
            }
        }
    }
}
