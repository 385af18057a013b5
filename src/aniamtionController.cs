/*
 * Plays a looping highlight across nine children of title. Each step sets the Animator bool "g"
 * true on one child and false on the child before it, so one child is highlighted at a time. Start
 * schedules the nine steps 0.4 seconds apart, and the last step schedules Start again, so the
 * cycle repeats.
 */
using UnityEngine;

public class aniamtionController : MonoBehaviour
{
    public GameObject title;
    float w8;
    void Start()
    {
        // w8 is reset here because Start also runs again from animatonK. The steps fire at 0.4,
        // 0.8 and so on, up to 3.6 seconds.
        w8 = 0.4f;
        Invoke("animatonW", w8);
        w8 += 0.4f;
        Invoke("animatonO", w8);
        w8 += 0.4f;
        Invoke("animatonR", w8);
        w8 += 0.4f;
        Invoke("animatonD", w8);
        w8 += 0.4f;
        Invoke("animatonS", w8);
        w8 += 0.4f;
        Invoke("animatonL", w8);
        w8 += 0.4f;
        Invoke("animatonI", w8);
        w8 += 0.4f;
        Invoke("animatonN", w8);
        w8 += 0.4f;
        Invoke("animatonK", w8);
    }

    /// <summary>
    /// Clears child 8 so the highlight wraps around from the previous cycle's last step. title
    /// needs at least nine children.
    /// </summary>
    void animatonW()
    {
        title.transform.GetChild(8).GetComponent<Animator>().SetBool("g", false);
        title.transform.GetChild(0).GetComponent<Animator>().SetBool("g", true);
    }
    void animatonO()
    {
        title.transform.GetChild(0).GetComponent<Animator>().SetBool("g", false);
        title.transform.GetChild(1).GetComponent<Animator>().SetBool("g", true);
    }
    void animatonR()
    {
        title.transform.GetChild(1).GetComponent<Animator>().SetBool("g", false);
        title.transform.GetChild(2).GetComponent<Animator>().SetBool("g", true);
    }
    void animatonD()
    {
        title.transform.GetChild(2).GetComponent<Animator>().SetBool("g", false);
        title.transform.GetChild(3).GetComponent<Animator>().SetBool("g", true);
    }
    void animatonS()
    {
        title.transform.GetChild(3).GetComponent<Animator>().SetBool("g", false);
        title.transform.GetChild(4).GetComponent<Animator>().SetBool("g", true);
    }
    void animatonL()
    {
        title.transform.GetChild(4).GetComponent<Animator>().SetBool("g", false);
        title.transform.GetChild(5).GetComponent<Animator>().SetBool("g", true);
    }
    void animatonI()
    {
        title.transform.GetChild(5).GetComponent<Animator>().SetBool("g", false);
        title.transform.GetChild(6).GetComponent<Animator>().SetBool("g", true);
    }
    void animatonN()
    {
        title.transform.GetChild(6).GetComponent<Animator>().SetBool("g", false);
        title.transform.GetChild(7).GetComponent<Animator>().SetBool("g", true);
    }
    void animatonK()
    {
        title.transform.GetChild(7).GetComponent<Animator>().SetBool("g", false);
        title.transform.GetChild(8).GetComponent<Animator>().SetBool("g", true);
        // Restarts the cycle after 5 seconds, so the next first step lands 5.4 seconds after this
        // one.
        Invoke("Start", 5f);
    }
}
