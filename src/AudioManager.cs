using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource[] sounds;    //One source a sound, found by its clip's name

    public void Play(string soundName)
    {
        Find(soundName).Play();
    }

    public void StopSound(string soundName)
    {
        Find(soundName).Stop();
    }

    AudioSource Find(string soundName)
    {
        // An unknown name gives null, and Play or StopSound then throws.
        return System.Array.Find(sounds, sound => sound.clip.name == soundName);
    }
}
