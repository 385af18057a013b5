/*
 * Each public method loads one scene by name, replacing every scene currently loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneSwitch : MonoBehaviour
{
    public void play() {
        // Each name must match a scene added to the build, or loading fails.
        SceneManager.LoadScene("GameScene");
    }
    public  void chapterScene(){
        SceneManager.LoadScene("chapters");
    }
    public void homeScene() {
        SceneManager.LoadScene("playScene");
    }
}
