/*
 * Shows one character at a time from playerObjects, restores the last pick from PlayerPrefs and
 * cycles through the characters with wraparound. Start also points CameraFollow at the shown
 * character. StartGame resets the shared static level, life and coin counters. A coroutine then
 * waits half a second, stops the menu music, saves the pick and loads the gameplay scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterSelectionMenu : MonoBehaviour
{   
    public string gameScene = "Gameplay";
    private string selectedCharacterDataName = "SelectedCharacter";
    private LevelCompleted levelCompleted;

    public GameObject[] playerObjects;
    public int selectedCharacter;
    public int initial_score;

    void Start()
    {
        HideAllCharacters();
        // The stored index must be within playerObjects, and 0 is used when nothing has been saved
        // yet.
        selectedCharacter = PlayerPrefs.GetInt(selectedCharacterDataName, 0);
        playerObjects[selectedCharacter].SetActive(true);
        // CameraFollow reads this static target every physics step, so it must be set here.
        CameraFollow.target = playerObjects[selectedCharacter].transform;
        GameOver.GameIsOver = false;
        UIManager.coinCount = 0;
        levelCompleted = GetComponent<LevelCompleted>();
    }

    void HideAllCharacters()
    {
        foreach (GameObject player in playerObjects)
        {
            player.SetActive(false);
        }
    }

    public void NextCharacter()
    {
        FindObjectOfType<AudioManager>().Play("leftrightFX");
        playerObjects[selectedCharacter].SetActive(false);

        selectedCharacter++;

        // Wraps forward: with three characters, index 2 becomes 3 and is reset to 0.
        if (selectedCharacter >= playerObjects.Length)
        {
            selectedCharacter = 0;
        }

        playerObjects[selectedCharacter].SetActive(true);
    }

    public void PreviousCharacter()
    {
        FindObjectOfType<AudioManager>().Play("leftrightFX");
        playerObjects[selectedCharacter].SetActive(false);

        selectedCharacter--;

        // Wraps backward: with three characters, index 0 becomes -1 and is set to 2.
        if (selectedCharacter < 0)
        {
            selectedCharacter = playerObjects.Length - 1;
        }

        playerObjects[selectedCharacter].SetActive(true);
    }

    public void Back()
    {
        FindObjectOfType<AudioManager>().Play("buttonFX");
        // Goes to the scene one build index below the current one, so this depends on build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    public void StartGame()
    {
      FindObjectOfType<AudioManager>().Play("startFX");
      // WaitForSeconds in Game uses scaled time, so a zero time scale would stall the load.
      Time.timeScale = 1.0f;
      LevelCompleted.LevelIsCompleted = false;
      GameOver.GameIsOver = false;
      UIManager.remainingLives = 0;
      UIManager.coinCount = 0;
      UIManager.clearLives(UIManager.remainingLives);
      LevelCompleted.levelOneCoins = 0;
      LevelCompleted.levelOneScore = 0;
      LevelCompleted.levelTwoCoins = 0;
      LevelCompleted.levelTwoScore = 0;
      LevelCompleted.levelThreeCoins = 0;
      LevelCompleted.levelThreeScore = 0;
      StartCoroutine(Game());
    }

    public void checkscore()
    {
        // Resets only when the LevelCompleted component taken in Start has a score text assigned.
        if (levelCompleted.scoreText != null)
        {
            levelCompleted.scoreText.text = initial_score.ToString();
            LevelCompleted.levelOneCoins = 0;
            LevelCompleted.levelOneScore = 0;
            LevelCompleted.levelTwoCoins = 0;
            LevelCompleted.levelTwoScore = 0;
            LevelCompleted.levelThreeCoins = 0;
            LevelCompleted.levelThreeScore = 0;
        }
    }

    IEnumerator Game()
    {
        yield return new WaitForSeconds(0.5f);
        FindObjectOfType<AudioManager>().StopSound("MainMenuMusic");
        // Saved just before loading, so Start restores this pick the next time the menu opens.
        PlayerPrefs.SetInt(selectedCharacterDataName, selectedCharacter);
        SceneManager.LoadScene(gameScene);
    }
}
