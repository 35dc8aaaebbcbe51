/*
 * Toggles pause from the Escape key or the "Pause" input button, freezing gameplay by setting
 * Time.timeScale to 0 and showing pauseMenuUI. The static GameIsPaused flag decides whether the
 * next press pauses or resumes. On the "FinalGameplay" scene, the Final variants also stop and
 * restart "finalBGM". LoadMenu resets the shared pause, game-over, coin and lives state before
 * loading "MainMenu".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // The scene name is checked every frame, so the Final variants run only while
        // "FinalGameplay" is the active scene.
        bool finalLevel = SceneManager.GetActiveScene().name == "FinalGameplay";
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("Pause"))
        {
            if(GameIsPaused)
            {
                if(finalLevel) ResumeFinal(); else Resume();
            }
            else
            {
                if(finalLevel) PauseFinal(); else Pause();
            }
        }

        if(finalLevel)
        {
            // This runs every frame after the toggle, so on the final level lives stays hidden
            // even in the same frame that ResumeFinal turns it on.
            lives.SetActive(false);
        }
    }

    

    public void ResumeFinal()
    {
        FindObjectOfType<AudioManager>().Play("buttonFX");
        FindObjectOfType<AudioManager>().StopSound("pauseEffect");
        FindObjectOfType<AudioManager>().Play("finalBGM");
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
        lives.SetActive(true);
        coinCounter.SetActive(true);
    }

    public void Resume()
    {
        FindObjectOfType<AudioManager>().Play("buttonFX");
        FindObjectOfType<AudioManager>().StopSound("pauseEffect");
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
        lives.SetActive(true);
        coinCounter.SetActive(true);
    }

    void PauseFinal()
    {
        FindObjectOfType<AudioManager>().Play("pauseEffect");
        FindObjectOfType<AudioManager>().Play("buttonFX");
        FindObjectOfType<AudioManager>().StopSound("finalBGM");
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true;
    }

    void Pause()
    {
        FindObjectOfType<AudioManager>().Play("pauseEffect");
        FindObjectOfType<AudioManager>().Play("buttonFX");
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true;
        lives.SetActive(false);
        coinCounter.SetActive(false);
    }

    public void LoadMenu()
    {
        FindObjectOfType<AudioManager>().Play("buttonFX");
        FindObjectOfType<AudioManager>().StopSound("pauseEffect");
        FindObjectOfType<AudioManager>().StopSound("themeBGM");
        FindObjectOfType<AudioManager>().Play("MainMenuMusic");
        // Time.timeScale and static fields outlive a scene load, so they are reset here; otherwise
        // MainMenu would open frozen or already marked as paused.
        Time.timeScale = 1f;
        GameIsPaused = false;
        GameOver.GameIsOver = false;
        UIManager.coinCount = 0;
        UIManager.clearLives(UIManager.remainingLives);
        SceneManager.LoadScene("MainMenu");
    }

    public void QuitGame()
    {
        FindObjectOfType<AudioManager>().Play("buttonFX");
        Application.Quit();
    }

    /// <summary>
    /// Being static, the flag is shared by every PauseMenu and can be read by other scripts without
    /// a reference.
    /// </summary>
    public static bool GameIsPaused = false;

    public GameObject pauseMenuUI;
    public GameObject lives;
    public GameObject coinCounter;
}
