/*
 * Public methods switch background music and play a click effect by finding the scene's
 * AudioManager on every call, then stopping or starting clips by name.
 */
using UnityEngine;


public class AudioOfScenes : MonoBehaviour
{
    public DialogueSystem dialogue;

    public void playInGameBGM() {
        FindObjectOfType<AudioManager>().StopSound("MainMenuMusic");
        FindObjectOfType<AudioManager>().Play("themeBGM");
    }
    public void nextLevelBGM()
    {
        FindObjectOfType<AudioManager>().Play("themeBGM");
    }
    public void finalLevelBGM() {
        FindObjectOfType<AudioManager>().StopSound("themeBGM");
        FindObjectOfType<AudioManager>().Play("finalBGM");
    }

    public void buttonEffect()
    {
        FindObjectOfType<AudioManager>().Play("buttonFX");
    }
}
