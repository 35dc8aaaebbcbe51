/*
 * Checks the scripts through Host: each test types command lines into Step and looks for fields in
 * the report it returns, or reads statics and PlayerPrefs afterwards. xUnit makes a new instance
 * per test, so the constructor resets the statics most tests depend on and builds a fresh Host
 * each time. Has needs each expected part to end where a field ends, so an expected playing list
 * must name every sound that is playing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Statics outlive a scene: each test sets what it relies on, and one class runs them in turn.
public class JobTests
{
    readonly Host host;

    public JobTests()
    {
        Time.timeScale = 1;
        PauseMenu.GameIsPaused = false;
        // Character 0 is saved so each fresh Host starts on the first player.
        PlayerPrefs.SetInt("SelectedCharacter", 0);
        host = new Host();
    }

    static void Has(string line, params string[] parts)
    {
        foreach (string part in parts)
        {
            // The appended spaces tie a match to a field's end: "playing=MainMenuMusic" fails
            // against "playing=MainMenuMusic,buttonFX" yet passes at the end of the line.
            Assert.Contains(part + " ", line + " ");
        }
    }

    [Fact]
    public void StartShowsTheSavedCharacterAndTheCameraFollowsIt()
    {
        // These statics are set before the Host is built, so the asserts show how Start reads or
        // resets them.
        PlayerPrefs.SetInt("SelectedCharacter", 2);
        GameOver.GameIsOver = true;
        UIManager.coinCount = 4;
        // This second Host's menu is the newest, so FindObjectOfType below returns it and not the
        // one built in the constructor.
        new Host();
        GameObject[] players = Object.FindObjectOfType<CharacterSelectionMenu>().playerObjects;
        Assert.Equal(new[] { false, false, true }, players.Select(player => player.activeSelf));
        Assert.Same(players[2].transform, CameraFollow.target);
        Assert.False(GameOver.GameIsOver);
        Assert.Equal(0, UIManager.coinCount);
    }

    [Fact]
    public void BrowsingWrapsBothWays()
    {
        // From character 0, stepping back wraps to 2, the last of three players, and stepping
        // forward from 2 wraps to 0.
        Has(host.Step("click PreviousCharacter"), "character=2", "playing=MainMenuMusic,leftrightFX");
        Has(host.Step("click NextCharacter"), "character=0");
    }

    [Fact]
    public void BackLoadsThePreviousScene()
    {
        // CharacterSelection is build index 1, so Back lands on index 0.
        Has(host.Step("click Back"), "scene=MainMenu(0)", "playing=MainMenuMusic,buttonFX");
    }

    [Fact]
    public void StartGameResetsTheRunAndLoadsTheGame()
    {
        // Leftovers of a run that StartGame is expected to clear: time runs again, no life icon
        // stays on, the menu music stops and the saved character becomes 1.
        Time.timeScale = 0;
        UIManager.remainingLives = 2;
        LevelCompleted.levelThreeScore = 9;
        host.Step("click NextCharacter");
        Has(host.Step("click StartGame"), "scene=Gameplay(2) paused=False timeScale=1 character=1", "lifeIcons=0 playing=leftrightFX,startFX");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCharacter", 0));
        Assert.Equal(0, UIManager.remainingLives + LevelCompleted.levelThreeScore);
    }

    [Fact]
    public void CheckscoreResetsTheScoreOnlyWithAScoreText()
    {
        LevelCompleted.levelOneCoins = 3;
        Has(host.Step("click checkscore"), "score=0");
        Assert.Equal(0, LevelCompleted.levelOneCoins);
        LevelCompleted.levelOneCoins = 3;
        // Clears the text on this test's host, whose LevelCompleted is the newest.
        Object.FindObjectOfType<LevelCompleted>().scoreText = null;
        host.Step("click checkscore");
        Assert.Equal(3, LevelCompleted.levelOneCoins);
    }

    [Fact]
    public void CameraMovesATenthOfTheGapEachStep()
    {
        // The expected numbers fit a tenth of the gap to target plus offset, clamped to ±20:
        // toward x 10 gives 1; then toward x 20 and y -20 gives 1 + 1.9 = 2.9 and 0 - 2 = -2.
        Has(host.Step("move 10 0 0"), "camera=(1.00, 0.00, -10.00)");
        Has(host.Step("move 100 -100 0"), "camera=(2.90, -2.00, -10.00)");
    }

    [Fact]
    public void OnlyThePlayerReachesTheCheckpoint()
    {
        // An Enemy tag leaves the flag red and starts no sound.
        Has(host.Step("enter Enemy"), "checkpoint=False/red", "playing=MainMenuMusic");
        Has(host.Step("enter Player"), "checkpoint=True/green", "playing=MainMenuMusic,checkpointEffect");
    }

    [Fact]
    public void EscapeAndPauseToggle()
    {
        // Pausing stops time, shows the pause menu, hides lives and coins, and adds buttonFX and
        // pauseEffect.
        Has(host.Step("key Escape"), "paused=True timeScale=0", "pauseMenu=True lives=False coinCounter=False", "playing=MainMenuMusic,buttonFX,pauseEffect");
        Has(host.Step("button Pause"), "paused=False timeScale=1", "pauseMenu=False");
    }

    [Fact]
    public void EscapeInTheFinalLevelStopsAndRestartsItsMusic()
    {
        // Loading the scene directly sends Start again; the second Escape resumes with finalBGM
        // back on while the lives stay hidden.
        host.Step("load FinalGameplay");
        host.Step("click finalLevelBGM");
        Has(host.Step("key Escape"), "paused=True", "playing=MainMenuMusic,buttonFX,pauseEffect");
        Has(host.Step("key Escape"), "paused=False", "lives=False", "playing=MainMenuMusic,finalBGM,buttonFX");
    }

    [Fact]
    public void ResumeButtonResumes()
    {
        host.Step("key Escape");
        // Resuming by button brings back the lives and the coin counter, and pauseEffect is no
        // longer playing.
        Has(host.Step("click Resume"), "paused=False timeScale=1", "pauseMenu=False lives=True coinCounter=True", "playing=MainMenuMusic,buttonFX");
    }

    [Fact]
    public void LoadMenuUnpausesSoTheNextEscapePauses()
    {
        host.Step("click playInGameBGM");
        host.Step("key Escape");
        // themeBGM is gone from the exact list, and the Escape after it must pause again.
        Has(host.Step("click LoadMenu"), "scene=MainMenu(0) paused=False timeScale=1", "playing=MainMenuMusic,buttonFX");
        Has(host.Step("key Escape"), "paused=True");
    }

    [Fact]
    public void QuitGameQuits()
    {
        // Reset because the flag is static and Quit only sets it.
        Application.quitRequested = false;
        Has(host.Step("click QuitGame"), "playing=MainMenuMusic,buttonFX");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void SceneMusicSwapsTracks()
    {
        Has(host.Step("click playInGameBGM"), "playing=themeBGM");
        Has(host.Step("click finalLevelBGM"), "playing=finalBGM");
        // nextLevelBGM adds themeBGM without stopping finalBGM.
        Has(host.Step("click nextLevelBGM"), "playing=themeBGM,finalBGM");
        Has(host.Step("click buttonEffect"), "playing=themeBGM,finalBGM,buttonFX");
    }
}
