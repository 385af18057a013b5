/*
 * Plays short button and whirl sounds by briefly activating their objects. It also toggles the
 * sound and background music preferences in GameVariables, where 0 means on and 1 means off.
 * Background music lives on an object found by name, and its AudioSource is enabled or disabled to
 * match bgmusic.
 */
using UnityEngine;

public class buttonSoundController : MonoBehaviour
{
    public GameObject buttonSound;
    public GameObject whirlsound;
    public GameObject bgMusic;
    void Start()
    {
        // Start needs an active object with exactly this name that carries an AudioSource, since
        // GameObject.Find only finds active objects.
        bgMusic = GameObject.Find("bg music(Clone)");
        if (GameVariables.bgmusic== 0)
        {
           bgMusic.GetComponent<AudioSource>().enabled = true;
        }
        else if (GameVariables.bgmusic == 1)
        {
           bgMusic.GetComponent<AudioSource>().enabled = false;
     
        }
     
    }

    public void buttonsoundOn()
    {
        if (GameVariables.sound == 0)
        {
            buttonSound.SetActive(true);
            Invoke("buttonsoundOff", 0.5f);
        }
    }

    void buttonsoundOff()
    {

        buttonSound.SetActive(false);
    }

    public void whirlOn()
    {
        if (GameVariables.sound == 0)
        {
            whirlsound.SetActive(true);
            Invoke("whirlOff", 1f);
        }
    }
    void whirlOff()
    {

        whirlsound.SetActive(false);
    }

    public void soundOnOff()
    {
        // Only the stored value changes here. Playback checks it on the next buttonsoundOn or
        // whirlOn call. Values other than 0 or 1 are left as they are.
        if (GameVariables.sound == 0)
        {
            GameVariables.sound = 1;
            Debug.Log("sound off " + GameVariables.sound);
          
        }
        else if (GameVariables.sound == 1)
        {
            GameVariables.sound = 0;

            Debug.Log("sound on " + GameVariables.sound);
           
        }
    }

    public void bgOn() {
        Debug.Log("button clicked");
        if (GameVariables.bgmusic == 0)
        {
            GameVariables.bgmusic = 1;
            bgMusic.GetComponent<AudioSource>().enabled = false;
            Debug.Log("music off");
           
        }
        else if (GameVariables.bgmusic == 1)
        {
            GameVariables.bgmusic = 0;
            bgMusic.GetComponent<AudioSource>().enabled = true;
            Debug.Log("music on");
           
        }
    }
}
