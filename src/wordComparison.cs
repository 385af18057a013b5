/*
 * Runs the word-matching side of a level. compare checks the player's word (textCompare) against
 * jasonobj.valid for bonus words and against the letter rows of the active answer panel, then
 * reveals matched rows, plays sparkles and pays streak diamonds. Update polls shared state every
 * frame: it refreshes the diamond count, offers the bonus reward once ten bonus words are found,
 * and runs the level-complete sequence when nextwordCount reaches jasonobj.answerArrayLenth,
 * advancing GameVariables.Chapterlevel and, at a chapter's end, the chapter. Continpanel then
 * resets the panels and has jasonobj load the next level. Most timing is chained with Invoke, so
 * steps run a set fraction of a second apart, and progress, diamonds and found bonus words live in
 * static GameVariables.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

/// <summary>
/// panelIndex picks between two answer layouts. At 0 each row of answersPanel[0] is one word. At 1
/// each active row holds up to two sub-rows, and each sub-row is one word.
/// </summary>
public class wordComparison : MonoBehaviour
{
    public LineRenderController lrobj;
    public GameObject[] answersPanel;
    /// <summary>
    /// Values other than 0 and 1 match no branch in compare or Continpanel, while hint treats any
    /// nonzero value like 1.
    /// </summary>
    public int panelIndex;
    public GameObject charcterpanel;
    /// <summary>
    /// Words solved in the single-row layout. compare adds the word once per letter, so the list
    /// can hold duplicates; it is only used with Contains and cleared at level end.
    /// </summary>
    private List<string> foundWords = new List<string>();
    /// <summary>
    /// Running score while a word is checked against a row: +1 per matching letter, -1 per
    /// mismatch, so it reaches the row length only when every letter matches.
    /// </summary>
    private int compareCount;
    public Sprite ansblock;
    /// <summary>
    /// The word to test. compare reads it, but nothing in this class assigns it.
    /// </summary>
    public string textCompare;
    public loadjson jasonobj;
    /// <summary>
    /// Rows solved in the current level. Update ends the level when this equals
    /// jasonobj.answerArrayLenth and then sets it back to 0.
    /// </summary>
    private int nextwordCount;
    /// <summary>
    /// Bonus words found so far. Its count drives the ten slot icons and the "n/10" counter, and
    /// Update empties it when it reaches 10.
    /// </summary>
    List<string> validWordsList = new List<string>();
    public GameObject particleSystem;
    /// <summary>
    /// Letter count of the sub-row just matched, read before its particles are added. The particles
    /// then occupy indices from this value on.
    /// </summary>
    private int childlenth;
    public GameObject ContinuePanel;
    public GameObject levelCompleteAnim;
    public GameObject particleSystem2;
    public GameObject canvas;
    /// <summary>
    /// Particle instance created at level end; Continpanel destroys it.
    /// </summary>
    private GameObject celebration;
    public GameObject validWordPanel;
    public GameObject continuestring;
    /// <summary>
    /// Lets hint leave its nested loops after revealing one letter.
    /// </summary>
    private bool letterRevealed;
    /// <summary>
    /// Solved flags for the single-row layout, indexed by row. The list has four entries, so row
    /// indices must stay within 0 to 3.
    /// </summary>
    private List<bool> answered = new List<bool>() { false, false, false, false };
    /// <summary>
    /// Words solved in the sub-row layout. compare checks it so that an already found word is
    /// reported rather than matched again.
    /// </summary>
    List<string> answered1 = new List<string>();
    public GameObject uidiamonds;
    /// <summary>
    /// Rows whose letter count differs from the word, counted fresh on each single-row compare
    /// call.
    /// </summary>
    private int wrongLengthRows;
    private int wrongLengthSubRows;
    private int checkedSubRows;
    public GameObject lenthMessage;
    public GameObject alreadydiscovered;
    /// <summary>
    /// Streak of compare calls that each solved a row. Any call that solves none resets it to 0,
    /// and addDiamond rewards streaks of 2 or more.
    /// </summary>
    private int consecutiveAns;
    /// <summary>
    /// Set when the current compare call solved a row; it decides whether the streak survives.
    /// </summary>
    private bool consAns;
    public GameObject appreciatveWords;
    public Sprite worddiscovered;
    public GameObject levelsprite1;
    /// <summary>
    /// Set by Update when a chapter ends, so that the next Continpanel call rebuilds the level
    /// markers.
    /// </summary>
    private bool newchpterlevelassign;
    public GameObject validwordstring;
    public GameObject settingpanel;
    public scenescontroler Sceneobj;
    public GameObject videoadbutton;
    public GameObject diamondCollect;
    /// <summary>
    /// Scratch array that validplayer splits the saved string into. It has ten entries, the same
    /// count as the bonus slot icons.
    /// </summary>
    string[] savedWords;
    public GameObject animationSound;
    public GameObject addDiamondSound;
    public GameObject sparkleSound;
    public GameObject victorySound;
    /// <summary>
    /// The order matters: the markers must exist before levesptriteon reads them, and validplayer
    /// fills the bonus panel last.
    /// </summary>
    void Start()
    {
       
        // initialDiamond works as a flag in static state. The 120-diamond grant happens only while
        // it is 0, and the flag is set to 1 right after.
        if (GameVariables.initialDiamond == 0)
        {
            GameVariables.diamonds = 120;

            GameVariables.initialDiamond = 1;
        }
        uidiamonds.GetComponent<Text>().text = GameVariables.diamonds.ToString();
        chapterlevelnumber();
        
        levesptriteon();
        validplayer();
      
    }

    /// <summary>
    /// levesptriteon and levesptriteoff call each other every 0.5 s without end, so the marker at
    /// index Chapterlevel blinks between the worddiscovered sprite and levelsprite1's sprite. The
    /// childCount check skips the swap while no markers exist, for example after Update destroys
    /// them at a chapter's end.
    /// </summary>
    void levesptriteon()
    {

        if (ContinuePanel.transform.GetChild(4).childCount != 0)
        {

            ContinuePanel.transform.GetChild(4).GetChild(GameVariables.Chapterlevel).GetComponent<Image>().sprite = worddiscovered;
            
        }
        Invoke("levesptriteoff", 0.5f);
    }

    /// <summary>
    /// Restores the marker to levelsprite1's sprite, the same prefab chapterlevelnumber
    /// instantiates for each marker.
    /// </summary>
    void levesptriteoff()
    {

        if (ContinuePanel.transform.GetChild(4).childCount != 0)
        {
                        
            ContinuePanel.transform.GetChild(4).GetChild(GameVariables.Chapterlevel).GetComponent<Image>().sprite = levelsprite1.GetComponent<Image>().sprite;
           
        }
        Invoke("levesptriteon", 0.5f);
    }

    /// <summary>
    /// Adds one marker to the continue panel per level in the chapter. A 5-level chapter also gets
    /// a left padding of 45; any other chapter gets none.
    /// </summary>
    void chapterlevelnumber()
    {

        


        // Markers go under child 4 of ContinuePanel. Update and levesptriteon address them by
        // Chapterlevel as a child index there, e.g. levelNumbers 6 gives markers 0 to 5 with no
        // padding.
        if (jasonobj.levelNumbers == 5)
        {
            ContinuePanel.transform.GetChild(4).GetComponent<HorizontalLayoutGroup>().padding.left = 45;

            
            for (int i = 0; i < jasonobj.levelNumbers; i++)
            {
                Instantiate(levelsprite1, ContinuePanel.transform.GetChild(4));
            }
        }
        else
        {
            ContinuePanel.transform.GetChild(4).GetComponent<HorizontalLayoutGroup>().padding.left = 0;
            for (int i = 0; i < jasonobj.levelNumbers; i++)
            {
                Instantiate(levelsprite1, ContinuePanel.transform.GetChild(4));
            }
        }
    }

    /// <summary>
    /// Empties every row of jasonobj.wordPanel[panelIndex], turns each row's layout back on, hides
    /// the row and clears answered for it. Destroy takes effect at the end of the frame, so
    /// childCount stays the same during the inner loop and every child is reached.
    /// </summary>
    void resetwordpanel1()
    {

        for (int i = 0; i < jasonobj.wordPanel[panelIndex].transform.childCount; i++)
        {
            for (int j = 0; j < jasonobj.wordPanel[panelIndex].transform.GetChild(i).childCount; j++)
            {
                Destroy(jasonobj.wordPanel[panelIndex].transform.GetChild(i).GetChild(j).gameObject);
            }



            jasonobj.wordPanel[panelIndex].transform.GetChild(i).GetComponent<HorizontalLayoutGroup>().enabled = true;
            jasonobj.wordPanel[panelIndex].transform.GetChild(i).gameObject.SetActive(false);
            answered[i] = false;
        }
    }

    /// <summary>
    /// Clears the sub-row layout of answersPanel[panelIndex]. For each active row it empties every
    /// active sub-row, turns both layouts back on, hides the sub-rows and the row, and finally
    /// empties answered1.
    /// </summary>
    void resetwordpanel2()
    {
       
        for (int k = 0; k < answersPanel[panelIndex].transform.childCount; k++)
        {

            if (answersPanel[panelIndex].transform.GetChild(k).gameObject.activeSelf)
            {
                for (int l = 0; l < 2; l++)
                {
                    if (answersPanel[panelIndex].transform.GetChild(k).GetChild(l).gameObject.activeSelf)
                    {
                        for (int m = 0; m < answersPanel[panelIndex].transform.GetChild(k).GetChild(l).childCount; m++)
                        {
                            Destroy(answersPanel[panelIndex].transform.GetChild(k).GetChild(l).GetChild(m).gameObject);
                        }
                    }
                    answersPanel[panelIndex].transform.GetChild(k).GetComponent<HorizontalLayoutGroup>().enabled = true;
                    answersPanel[panelIndex].transform.GetChild(k).GetChild(l).GetComponent<HorizontalLayoutGroup>().enabled = true;
                    answersPanel[panelIndex].transform.GetChild(k).GetChild(l).gameObject.SetActive(false);
                    // Row 3 has only its first sub-row handled: the extra l++ plus the loop's own
                    // step take l from 0 to 2, so the loop ends after one pass.
                    if (k == 3) { l++; }
                }
                answersPanel[panelIndex].transform.GetChild(k).gameObject.SetActive(false);
            }
                
           

            

        }

        // The first pass removes everything, so Count drops to 0 and the loop ends. On an empty
        // list the loop does not run.
        for (int i = 0; i < answered1.Count; i++)
        {
            answered1.RemoveRange(0, answered1.Count);
        }
    }

    void addiamondsoundOff()
    {
        addDiamondSound.SetActive(false);
    }
    /// <summary>
    /// Pays the bonus reward that Update offers after ten bonus words (collectButton 1). It plays
    /// the sound for 1.5 s and sets collectButton to 0, so Update then hides diamondCollect.
    /// Nothing in this class calls it.
    /// </summary>
    public void validdiamond()
    {

        // Twenty-five single increments give a net gain of 25 diamonds.
        for (int i = 0; i < 25; i++)
        {
            GameVariables.diamonds++;
        }
        addDiamondSound.SetActive(true);
        Invoke("addiamondsoundOff", 1.5f);
       
        GameVariables.collectButton = 0;
    }

    /// <summary>
    /// These stop the celebration animation on the character panel and reset its rotation to none.
    /// The child index matches the panel's letter count: 3 → 8, 4 → 10, up to 7 → 16.
    /// </summary>
    void extrawordanim3of()
    {
        charcterpanel.transform.GetChild(8).GetComponent<Animator>().enabled = false;
        charcterpanel.transform.GetChild(8).rotation = new Quaternion(0, 0, 0, 1);
    }
    void extrawordanim4of()
    {
        charcterpanel.transform.GetChild(10).GetComponent<Animator>().enabled = false;
        charcterpanel.transform.GetChild(10).rotation = new Quaternion(0, 0, 0, 1);
    }
    void extrawordanim5of()
    {
        charcterpanel.transform.GetChild(12).GetComponent<Animator>().enabled = false;
        charcterpanel.transform.GetChild(12).rotation = new Quaternion(0, 0, 0, 1);
    }
    void extrawordanim6of()
    {
        charcterpanel.transform.GetChild(14).GetComponent<Animator>().enabled = false;
        charcterpanel.transform.GetChild(14).rotation = new Quaternion(0, 0, 0, 1);
    }
    void extrawordanim7of()
    {
        charcterpanel.transform.GetChild(16).GetComponent<Animator>().enabled = false;
        charcterpanel.transform.GetChild(16).rotation = new Quaternion(0, 0, 0, 1);
    }
    void victoryOn()
    {
        victorySound.SetActive(true);
    }
    void victoryOff()
    {
        victorySound.SetActive(false);
    }
    /// <summary>
    /// Polls shared state every frame. The blocks run in order, so a level end and a chapter end
    /// can both be handled in the same frame.
    /// </summary>
    void Update()
    {
        
        // Because the text is refreshed every frame, changes to GameVariables.diamonds from
        // anywhere appear without a separate update.
        uidiamonds.GetComponent<Text>().text = GameVariables.diamonds.ToString();
        

        // This only shows the button; nothing in this class hides it again.
        if (Sceneobj.videoadCheck())
        {
            videoadbutton.SetActive(true);
        }

        if (GameVariables.collectButton == 1)
        {
            diamondCollect.SetActive(true);
        }
        else if (GameVariables.collectButton == 0)
        {
            diamondCollect.SetActive(false);
        }

        // Ten bonus words trigger the reward: a panel-specific animation runs for 3 s,
        // collectButton 1 shows diamondCollect, and the list, the saved string and the ten slot
        // icons are reset. Because the list is cleared in the same frame, the block runs once per
        // ten words.
        if (validWordsList.Count == 10 )
        {
            // The animated child index follows the panel's name, which carries its letter count. A
            // panel with any other name gets no animation but still gets the reward.
            if(charcterpanel.gameObject.name == "Charcter Panel3")
            {
                charcterpanel.transform.GetChild(8).GetComponent<Animator>().enabled = true;
                Invoke("extrawordanim3of", 3f);
            }
            else if (charcterpanel.gameObject.name == "Charcter Panel4")
            {
                
                charcterpanel.transform.GetChild(10).GetComponent<Animator>().enabled = true;
                Invoke("extrawordanim4of", 3f);
            }
            else if (charcterpanel.gameObject.name == "Charcter Panel5")
            {
                charcterpanel.transform.GetChild(12).GetComponent<Animator>().enabled = true;
                Invoke("extrawordanim5of", 3f);
            }
            else if (charcterpanel.gameObject.name == "Charcter Panel6")
            {
                charcterpanel.transform.GetChild(14).GetComponent<Animator>().enabled = true;
                Invoke("extrawordanim6of", 3f);
            }
            else if (charcterpanel.gameObject.name == "Charcter Panel7")
            {
                charcterpanel.transform.GetChild(16).GetComponent<Animator>().enabled = true;
                Invoke("extrawordanim7of", 3f);
            }
            GameVariables.collectButton = 1;
            validWordsList.RemoveRange(0, validWordsList.Count);
            GameVariables.validstring = null;
            
            for (int i = 0; i < 10; i++)
            {
                
                validWordPanel.transform.GetChild(5).GetChild(i).GetComponent<Image>().sprite = levelsprite1.GetComponent<Image>().sprite;
             
            }
            validWordPanel.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
            // validWordsList was just emptied, so this shows "0/10".
            validWordPanel.transform.GetChild(7).GetComponent<Text>().text = validWordsList.Count.ToString() + "/10";
        }
        


        // Level end. It runs once, because nextwordCount goes back to 0 below. Counting from this
        // frame, the panels hide at 1 s, the victory sound plays from 1 s to 2.5 s and the
        // continue panel appears at 2 s.
        if (nextwordCount == jasonobj.answerArrayLenth)
        {

            foundWords.RemoveRange(0, foundWords.Count);
            consecutiveAns = 0;
            answered1.RemoveRange(0, answered1.Count);
            Invoke("wordpaneloff", 1f);
            celebration = Instantiate(particleSystem2, canvas.transform);
            Invoke("victoryOn", 1f);
            Invoke("victoryOff", 2.5f);
            // Sibling index 12 sets the celebration's draw order among the canvas children. The
            // loop then activates its children from index 1 on and leaves child 0 as the prefab
            // had it.
            celebration.transform.SetSiblingIndex(12);
            for (int i = 1; i < celebration.transform.childCount; i++)
            {

                celebration.transform.GetChild(i).gameObject.SetActive(true);
            }
            Invoke("panelactive", 2);

            nextwordCount = 0;
            // Chapterlevel counts the finished levels of the chapter. The loop marks markers 0 to
            // Chapterlevel-1 as discovered; e.g. after the third level, markers 0, 1 and 2.
            GameVariables.Chapterlevel++;
            Debug.Log("chapter level number " + GameVariables.Chapterlevel);

            for (int i = 0; i < GameVariables.Chapterlevel; i++)
            {
                ContinuePanel.transform.GetChild(4).GetChild(i).GetComponent<Image>().sprite = worddiscovered;
            }
            // For a panel named with N letters, this hides children N to 2N-1; e.g. "Charcter
            // Panel3" hides children 3, 4 and 5.
            if (charcterpanel.gameObject.name == "Charcter Panel3")
            {
                for (int i = 0; i < 3; i++)
                {
                    charcterpanel.transform.GetChild(i + 3).gameObject.SetActive(false);

                }

            }
            else if (charcterpanel.gameObject.name == "Charcter Panel4")
            {
                for (int i = 0; i < 4; i++)
                {
                    charcterpanel.transform.GetChild(i + 4).gameObject.SetActive(false);
                }

            }
            else if (charcterpanel.gameObject.name == "Charcter Panel5")
            {
                for (int i = 0; i < 5; i++)
                {
                    charcterpanel.transform.GetChild(i + 5).gameObject.SetActive(false);
                }

            }
            else if (charcterpanel.gameObject.name == "Charcter Panel6")
            {
                for (int i = 0; i < 6; i++)
                {
                    charcterpanel.transform.GetChild(i + 6).gameObject.SetActive(false);
                }

            }
            else if (charcterpanel.gameObject.name == "Charcter Panel7")
            {
                for (int i = 0; i < 7; i++)
                {
                    charcterpanel.transform.GetChild(i + 7).gameObject.SetActive(false);
                }

            }
        }

        
        // Chapter end, checked after the level end in the same frame. The markers are destroyed,
        // Chapterlevel returns to 0, ChapterIndex and LockChapterIndex advance and
        // jasonobj.Chapternum runs. newchpterlevelassign then makes the next Continpanel rebuild
        // the markers.
        if (GameVariables.Chapterlevel == jasonobj.levelNumbers)
        {
            for (int i = 0; i < jasonobj.levelNumbers; i++)
            {
                Destroy(ContinuePanel.transform.GetChild(4).GetChild(i).gameObject);
            }

            GameVariables.Chapterlevel = 0;
            GameVariables.ChapterIndex++;

            GameVariables.LockChapterIndex++;
            
            jasonobj.Chapternum();
            newchpterlevelassign = true;
        }
    }

    /// <summary>
    /// Invoked 1 s after a level ends; it hides the play area before the continue panel appears.
    /// </summary>
    void wordpaneloff()
    {
        jasonobj.wordPanel[panelIndex].SetActive(false);
        charcterpanel.SetActive(false);
        continuestring.SetActive(false);
    }
    /// <summary>
    /// Runs 2 s after a level ends. objectindex is only increased later, in Continpanel, so the
    /// parity is that of the finished level: Sceneobj.LevelCompletionAd is called after levels with
    /// index 0, 2, 4 and so on.
    /// </summary>
    void panelactive()
    {
        settingpanel.SetActive(false);

        if (GameVariables.objectindex % 2 == 0)
        {
            Sceneobj.LevelCompletionAd();

        }

        ContinuePanel.SetActive(true);
    }
    void animationsoundOff()
    {
        animationSound.SetActive(false);
    }

    /// <summary>
    /// Continue action after a level. It plays the level-complete animation, rebuilds the markers
    /// if a chapter ended, resets the panel for panelIndex and advances objectindex and
    /// Lockobjectindex. It also schedules Charreuse, wordCharReuse and validWords on jasonobj for 1
    /// s later, destroys the celebration and schedules animchnge.
    /// </summary>
    public void Continpanel()
    {
        levelCompleteAnim.SetActive(true);
        animationSound.SetActive(true);
        Invoke("animationsoundOff", 1.2f);



        // This runs after Update has called jasonobj.Chapternum, so chapterlevelnumber reads
        // jasonobj.levelNumbers as it stands after that call.
        if (newchpterlevelassign)
        {
            chapterlevelnumber();
            newchpterlevelassign = false;
        }


        if (panelIndex == 0)
        {

            // The single-row reset is delayed 0.5 s, so it runs before jasonobj's calls at 1 s;
            // the sub-row reset below runs at once.
            Invoke("resetwordpanel1", 0.5f);


            GameVariables.objectindex++;
            Debug.Log("object index " + GameVariables.objectindex);
            GameVariables.Lockobjectindex++;

            Debug.Log("lock object index " + GameVariables.Lockobjectindex);

            // These methods are called by name, so renaming them in jasonobj breaks these calls
            // without any compile error.
            jasonobj.Invoke("Charreuse", 1f);

            jasonobj.Invoke("wordCharReuse", 1);

            jasonobj.Invoke("validWords", 1);

            ContinuePanel.SetActive(false);
        }
        else if (panelIndex == 1)
        {
            resetwordpanel2();
            GameVariables.objectindex++;
            Debug.Log("object index " + GameVariables.objectindex);
            GameVariables.Lockobjectindex++;

            Debug.Log("lock object index " + GameVariables.Lockobjectindex);

            jasonobj.Invoke("Charreuse", 1f);

            jasonobj.Invoke("wordCharReuse", 1);

            jasonobj.Invoke("validWords", 1);

            ContinuePanel.SetActive(false);
        }


        Destroy(celebration);
        Invoke("animchnge", 1);


    }
    /// <summary>
    /// Second stage, 1 s after Continpanel. It sets the Animator bool "vb", replays the sound,
    /// brings back the settings panel that panelactive hid, and hides the animation 1 s later
    /// through animoff.
    /// </summary>
    void animchnge()
    {
        levelCompleteAnim.GetComponent<Animator>().SetBool("vb", true);
        animationSound.SetActive(true);
        Invoke("animationsoundOff", 1.2f);
        settingpanel.SetActive(true);
        Invoke("animoff", 1);
    }

    void animoff()
    {
        levelCompleteAnim.SetActive(false);
    }
    /// <summary>
    /// Reveals one hidden letter for 60 diamonds. A letter counts as hidden while its Text alpha is
    /// 0; a revealed one gets alpha 0.5, so it is not picked again and still differs from solved
    /// letters at alpha 1. With no hidden letter left, nothing is charged. E.g. 70 diamonds become
    /// 10, while with 59 the method returns at once.
    /// </summary>
    public void hint()
    {
        if(GameVariables.diamonds >= 60)
        {
            // Single-row layout: rows are searched in order, and solved rows are skipped through
            // answered.
            if (panelIndex == 0)
            {
                letterRevealed = false;
                for (int i = 0; i < answersPanel[panelIndex].transform.childCount; i++)
                {

                    for (int j = 0; j < answersPanel[panelIndex].transform.GetChild(i).childCount; j++)
                    {
                        Debug.Log("sdsssssssss");
                        if (!answered[i])
                        {
                            if (answersPanel[panelIndex].transform.GetChild(i).transform.GetChild(j).GetChild(0).GetComponent<Text>().color.a == 0)
                            {
                                Debug.Log("yeaaaaahhhhh");
                                answersPanel[panelIndex].transform.GetChild(i).transform.GetChild(j).GetComponent<Image>().sprite = ansblock;
                                answersPanel[panelIndex].transform.GetChild(i).transform.GetChild(j).GetComponent<Image>().color = new Color(1, 1, 1, .5f);
                                answersPanel[panelIndex].transform.GetChild(i).transform.GetChild(j).GetChild(0).GetComponent<Text>().color = new Color(0.196f, 0.196f, 0.196f, .5f);
                                letterRevealed = true;
                                GameVariables.diamonds -= 60;
                                uidiamonds.GetComponent<Text>().text = GameVariables.diamonds.ToString();


                                // break ends the letter loop; letterRevealed then ends the row
                                // loop.
                                break;


                            }


                        }




                    }
                    if (letterRevealed)
                    {
                        break;
                    }
                }





            }

            else
            {
                // Sub-row layout: the search goes through active rows, their active sub-rows 0 and
                // 1, then the letters. Unlike the branch above, there is no solved check and the
                // box colour is left as it is; solved letters are skipped anyway, since their
                // alpha is 1.
                letterRevealed = false;
                Debug.Log("second condition");
                for (int i = 0; i < answersPanel[panelIndex].transform.childCount; i++)
                {


                    if (answersPanel[panelIndex].transform.GetChild(i).gameObject.activeSelf)
                    {

                        for (int j = 0; j < 2; j++)
                        {
                            if (answersPanel[panelIndex].transform.GetChild(i).GetChild(j).gameObject.activeSelf)
                            {
                                for (int k = 0; k < answersPanel[panelIndex].transform.GetChild(i).GetChild(j).childCount; k++)
                                {
                                    Debug.Log("checkings");

                                    if (answersPanel[panelIndex].transform.GetChild(i).GetChild(j).GetChild(k).GetChild(0).GetComponent<Text>().color.a == 0)
                                    {
                                        Debug.Log("inner checkiing");

                                        answersPanel[panelIndex].transform.GetChild(i).GetChild(j).GetChild(k).GetChild(0).GetComponent<Text>().color = new Color(0.196f, 0.196f, 0.196f, .5f);
                                        answersPanel[panelIndex].transform.GetChild(i).GetChild(j).GetChild(k).GetComponent<Image>().sprite = ansblock;

                                        letterRevealed = true;
                                        GameVariables.diamonds -= 60;

                                        uidiamonds.GetComponent<Text>().text = GameVariables.diamonds.ToString();
                                        break;

                                    }

                                }

                            }





                            if (letterRevealed)
                            {
                                break;
                            }


                        }
                        if (letterRevealed)
                        {
                            break;
                        }
                    }


                }
            }
        }
        else
        {
            return;
        }



    }
    void wordlentoff()
    {
        lenthMessage.SetActive(false);
    }

    /// <summary>
    /// Chain for a streak of 2: the message animates for 1 s, then hides without paying diamonds.
    /// </summary>
    void appreciate1()
    {
        appreciatveWords.transform.GetChild(0).GetComponent<Animator>().SetBool("h", true);
        Invoke("appreciate1off", 1f);
    }
    void appreciate1off()
    {
        appreciatveWords.transform.GetChild(0).GetComponent<Animator>().SetBool("h", false);
        appreciatveWords.transform.GetChild(0).gameObject.SetActive(false);
        
    }
    void appreciate2()
    {
        appreciatveWords.transform.GetChild(1).GetComponent<Animator>().SetBool("h", true);
        Invoke("appreciate22", 1f);
    }
    void appreciate22()
    {
        appreciatveWords.transform.GetChild(1).GetComponent<Animator>().SetBool("h", false);
        Invoke("appreciate2off", 1f);
    }

    /// <summary>
    /// Pays the streak-of-3 reward of 5 diamonds at the end of its chain, then hides the message.
    /// </summary>
    void appreciate2off()
    {
        GameVariables.diamonds = GameVariables.diamonds + 5;
        uidiamonds.GetComponent<Text>().text = GameVariables.diamonds.ToString();
        appreciatveWords.transform.GetChild(1).gameObject.SetActive(false);
        
    }
    void appreciate3()
    {
        appreciatveWords.transform.GetChild(2).GetComponent<Animator>().SetBool("h", true);
        Invoke("appreciate32", 1f);
    }
    void appreciate32()
    {
        appreciatveWords.transform.GetChild(2).GetComponent<Animator>().SetBool("h", false);
        Invoke("appreciate3off", 1f);
    }

    /// <summary>
    /// Streak of 4: pays 10 diamonds at the end of the chain.
    /// </summary>
    void appreciate3off()
    {
        GameVariables.diamonds = GameVariables.diamonds + 10;
        uidiamonds.GetComponent<Text>().text = GameVariables.diamonds.ToString();
        appreciatveWords.transform.GetChild(2).gameObject.SetActive(false);
      
    }
    void appreciate4()
    {
        appreciatveWords.transform.GetChild(3).GetComponent<Animator>().SetBool("h",true);
        Invoke("appreciate42", 1f);
    }
    void appreciate42()
    {
        appreciatveWords.transform.GetChild(3).GetComponent<Animator>().SetBool("h", false);
        Invoke("appreciate4off", 1f);
    }
    /// <summary>
    /// Streak of 5 or more: pays 5 diamonds, the same as a streak of 3.
    /// </summary>
    void appreciate4off()
    {
        GameVariables.diamonds = GameVariables.diamonds + 5;
        uidiamonds.GetComponent<Text>().text = GameVariables.diamonds.ToString();
        appreciatveWords.transform.GetChild(3).gameObject.SetActive(false);
       
    }

    /// <summary>
    /// Chooses the streak message from consecutiveAns, and each chain pays at its end. E.g. for a
    /// streak of 3, child 1 shows, appreciate2 sets "h" true at 0.5 s, appreciate22 sets it false
    /// at 1.5 s, and appreciate2off adds 5 and hides it at 2.5 s. A streak of 1 gets nothing.
    /// </summary>
    void addDiamond()
    {
        Debug.Log("diamond to be add");
        if(consecutiveAns == 2)
        {
            appreciatveWords.transform.GetChild(0).gameObject.SetActive(true);
            Invoke("appreciate1",1f);
        }
        else if(consecutiveAns == 3)
        {
            appreciatveWords.transform.GetChild(1).gameObject.SetActive(true);
            Invoke("appreciate2", .5f);
        }
        else if(consecutiveAns == 4)
        {

            appreciatveWords.transform.GetChild(2).gameObject.SetActive(true);
            Invoke("appreciate3", .5f);
        }
        else if (consecutiveAns >= 5)
        {
            appreciatveWords.transform.GetChild(3).gameObject.SetActive(true);
            Invoke("appreciate4", .5f);
        }
    }

    void validstringoff()
    {
        validwordstring.SetActive(false);
    }

    /// <summary>
    /// Restores bonus words from GameVariables.validstring, which compare writes as words each
    /// followed by a comma. Characters are appended to savedWords[k] until a comma moves k on; e.g.
    /// "ab,cd," gives entry 0 "ab", entry 1 "cd" and leaves entry 2 null after the last comma. Null
    /// entries, including those from two commas in a row, are skipped when filling validWordsList.
    /// </summary>
    void validplayer()
    {

        if (GameVariables.validstring != null)
        {
            Debug.Log("validplayer is " + GameVariables.validstring);
            char[] validplayer = GameVariables.validstring.ToCharArray();

            for (int i = 0; i < validplayer.Length; ++i)
            {
                Debug.Log("temp array is " + validplayer[i]);
            }

            int j = 0;
            int k = 0;

            

           savedWords = new string[10];
                           



            while (j < validplayer.Length)
            {
               
                
                if (validplayer[j] != ',')
                {
                    // Adding a char to a null string entry gives a one-character string, so the
                    // entries need no setup.
                    savedWords[k] += validplayer[j];
                   

                   Debug.Log("in loop and condition");

                    j++;
                    
                }
               


                else { j++; k++;
                    
                }
            }


            
            for (int i = 0 ;i < savedWords.Length; i++)
            {

                if(savedWords[i] != null)
                {
                    validWordsList.Add(savedWords[i]);
                }
                
                
            }

            
            for (int i = 0; i < validWordsList.Count; i++)
            {

                Debug.Log("list " + i + " is " + validWordsList[i]);

            }
            // The panel text gets the raw saved string, trailing comma included, the same form
            // that compare builds.
            validWordPanel.transform.GetChild(0).GetComponent<Text>().text = GameVariables.validstring;

            for (int i = 0; i < validWordsList.Count; i++)
            {
                validWordPanel.transform.GetChild(5).GetChild(i).GetComponent<Image>().sprite = worddiscovered;
              
            }
            validWordPanel.transform.GetChild(7).GetComponent<Text>().text = validWordsList.Count.ToString() + "/10";







        }
    }

    void sparlkeoff()
    {
        sparkleSound.SetActive(false);
    }
    /// <summary>
    /// Checks textCompare twice: first against jasonobj.valid for the bonus list, then against the
    /// answer rows of the current layout. A word can count for both, but only the row check affects
    /// the streak and nextwordCount.
    /// </summary>
    public void compare()
    {
        
        for (int i = 0; i < jasonobj.valid.Length; i++)
        {
            // Contains is checked again on each pass, so a word is added once even if
            // jasonobj.valid lists it more than once.
            if (!validWordsList.Contains(textCompare))
            {
                if (jasonobj.valid[i] == textCompare)
                {
                    validWordPanel.transform.GetChild(0).GetComponent<Text>().text = (validWordPanel.transform.GetChild(0).GetComponent<Text>().text) + jasonobj.valid[i] + ",";
                    // Appending with a trailing comma keeps the format that validplayer splits on
                    // at start.
                    GameVariables.validstring = GameVariables.validstring + (textCompare) + ",";
                    Debug.Log("valid string assing = " + GameVariables.validstring);
                    validWordsList.Add(textCompare);
                    validwordstring.transform.GetChild(0).GetComponent<Text>().text = textCompare;

                    // The popup is 60 units wide per letter and 85 high: 2 letters give 120, 7
                    // give 420. Any other length keeps the previous size.
                    if (textCompare.Length == 2)
                    {
                        validwordstring.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 85);


                    }
                    else if (textCompare.Length == 3)
                    {
                        validwordstring.GetComponent<RectTransform>().sizeDelta = new Vector2(180, 85);

                    }
                    else if (textCompare.Length == 4)
                    {
                        validwordstring.GetComponent<RectTransform>().sizeDelta = new Vector2(240, 85);

                    }

                    else if (textCompare.Length == 5)
                    {
                        validwordstring.GetComponent<RectTransform>().sizeDelta = new Vector2(300, 85);

                    }
                    else if (textCompare.Length == 6)
                    {
                        validwordstring.GetComponent<RectTransform>().sizeDelta = new Vector2(360, 85);

                    }
                    else if (textCompare.Length == 7)
                    {
                        validwordstring.GetComponent<RectTransform>().sizeDelta = new Vector2(420, 85);

                    }
                    validwordstring.SetActive(true);
                    Invoke("validstringoff", 0.5f);


                }

            }
        }
        // Slots 0 to Count-1 show as found. At 10, the next Update resets them and the counter.
        for (int i = 0; i < validWordsList.Count; i++)
        {
            validWordPanel.transform.GetChild(5).GetChild(i).GetComponent<Image>().sprite = worddiscovered;
            
        }
        validWordPanel.transform.GetChild(7).GetComponent<Text>().text = validWordsList.Count.ToString() + "/10";

        // Rows are only compared letter by letter when their length equals the word's, so the
        // index into ch stays in range.
        char[] ch = textCompare.ToCharArray();

        if (panelIndex == 0)
        {

            // Reset on each call: wrongLengthRows feeds the length message and consAns feeds the
            // streak.
            wrongLengthRows = 0;
            consAns = false;

            // An already found word skips the row search. wrongLengthRows then stays 0, so only
            // the already-discovered message shows.
            if ((!foundWords.Contains(textCompare)))
            {
                for (int i = 0; i < answersPanel[panelIndex].transform.childCount; i++)
                {
                    int letterBoxCount = answersPanel[panelIndex].transform.GetChild(i).childCount;

                    if (textCompare.Length == answersPanel[panelIndex].transform.GetChild(i).transform.childCount)
                    {

                        if (!answered[i])
                        {
                            compareCount = 0;

                            for (int j = 0; j < answersPanel[panelIndex].transform.GetChild(i).transform.childCount; j++)
                            {
                                if (answersPanel[panelIndex].transform.GetChild(i).transform.GetChild(j).GetChild(0).GetComponent<Text>().text == ch[j].ToString())
                                {

                                    compareCount = compareCount + 1;


                                }
                                else
                                {
                                    compareCount = compareCount - 1;

                                }

                                // This is checked after every letter, but with +1/-1 scoring it
                                // can equal the row length only once the last letter has matched:
                                // "cat" against c,a,t gives 1, 2, 3, while against c,o,t it gives
                                // 1, 0, 1.
                                if (compareCount == answersPanel[panelIndex].transform.GetChild(i).transform.childCount)
                                {

                                    consecutiveAns++;
                                    addDiamond();
                                    consAns = true;
                                    // Marks the row solved and shows its letters at full opacity;
                                    // foundWords receives the word once per letter.
                                    for (int k = 0; k < answersPanel[panelIndex].transform.GetChild(i).transform.childCount; k++)
                                    {
                                        foundWords.Add(textCompare);


                                        answered[i] = true;
                                        answersPanel[panelIndex].transform.GetChild(i).transform.GetChild(k).GetComponent<Image>().sprite = ansblock;
                                        answersPanel[panelIndex].transform.GetChild(i).transform.GetChild(k).GetComponent<Image>().color = new Color(1, 1, 1, 1);
                                        answersPanel[panelIndex].transform.GetChild(i).transform.GetChild(k).GetChild(0).GetComponent<Text>().color = new Color(0.196f, 0.196f, 0.196f, 1f);



                                    }
                                    // One solved row advances Update's level-end counter by one.
                                    nextwordCount++;

                                  

                                    compareCount = 0;


                                }
                                else
                                {

                                    Debug.Log("mn");
                                }

                            }
                            // Turning the row layout off keeps the particles added next from
                            // shifting the letters. The layout stays off even when the word did
                            // not match this row.
                            answersPanel[panelIndex].transform.GetChild(i).GetComponent<HorizontalLayoutGroup>().enabled = false;
                            for (int l = 0; l < letterBoxCount; l++)
                            {
                                if (answered[i])
                                {
                                    Instantiate(particleSystem, answersPanel[panelIndex].transform.GetChild(i));
                                    // The particle just added is child letterBoxCount + l, so it
                                    // is moved onto letter box l.
                                    answersPanel[panelIndex].transform.GetChild(i).GetChild(letterBoxCount + l).transform.position = answersPanel[panelIndex].transform.GetChild(i).GetChild(l).transform.position;
                                    sparkleSound.SetActive(true);
                                }
                            }
                            // This is scheduled for every unsolved row of the right length,
                            // whether it matched or not. This layout schedules no particleOff.
                            Invoke("sparlkeoff", 1);
                        }







                    }

                    else
                    {
                        // Only rows of another length are counted, so a solved row of the same
                        // length counts neither way.
                        wrongLengthRows++;
                    }

                }
                
            }
            else
            {

              
                alreadydiscovered.SetActive(true);

                Invoke("alreadydiscoveredOff", 1f);


            }

            // wrongLengthRows equals the row count only when no row has the word's length.
            if (wrongLengthRows == answersPanel[panelIndex].transform.childCount)
            {
                lenthMessage.SetActive(true);
                Debug.Log("please find word of required lenth word !");



                Invoke("wordlentoff", 1);
            }

            // A call that solved no row ends the streak, including calls for bonus words and for
            // words already found.
            if(consAns == false)
            {
                consecutiveAns = 0;
            }


        }



        else if (panelIndex == 1)
        {
            
            // Sub-row layout. The same counters are reset per call, now tracked per sub-row.
            consAns = false;
            wrongLengthSubRows = 0;
            checkedSubRows = 0;
            // answered1 keeps this layout from solving the same word twice.
            if (!(answered1.Contains(textCompare))){ 

                for (int i = 0; i < answersPanel[panelIndex].transform.childCount; i++)
                {
                    if (answersPanel[panelIndex].transform.GetChild(i).gameObject.activeSelf)
                    {

                        for (int k = 0; k < 2; k++)
                        {
                            if (answersPanel[panelIndex].transform.GetChild(i).GetChild(k).gameObject.activeSelf)
                            {
                                // checkedSubRows counts active sub-rows checked and
                                // wrongLengthSubRows counts those with the wrong length. When
                                // both are equal, no sub-row fits.
                                checkedSubRows++;
                                if (ch.Length == answersPanel[panelIndex].transform.GetChild(i).GetChild(k).childCount)
                                {

                                    // The particles for this word are appended after its
                                    // letters, from index childlenth on.
                                    childlenth = answersPanel[panelIndex].transform.GetChild(i).GetChild(k).childCount;
                                    compareCount = 0;
                                    for (int j = 0; j < answersPanel[panelIndex].transform.GetChild(i).GetChild(k).childCount; j++)
                                    {
                                        if (ch[j].ToString() == answersPanel[panelIndex].transform.GetChild(i).GetChild(k).GetChild(j).GetChild(0).GetComponent<Text>().text)
                                        {

                                            compareCount = compareCount + 1;


                                        }
                                        else
                                        {
                                            compareCount = compareCount - 1;

                                        }

                                    }
                                    // Unlike the single-row branch, the score is checked once,
                                    // after all letters have been compared.
                                    if (compareCount == answersPanel[panelIndex].transform.GetChild(i).GetChild(k).childCount)
                                    {
                                        consecutiveAns++;
                                        consAns = true;
                                        addDiamond();

                                        for (int j = 0; j < answersPanel[panelIndex].transform.GetChild(i).GetChild(k).childCount; j++)
                                        {
                                            if (j == 0)
                                            {
                                                // The word is added once, on the first letter.
                                                answered1.Add(textCompare);
                                            }

                                            answersPanel[panelIndex].transform.GetChild(i).GetChild(k).GetChild(j).GetChild(0).GetComponent<Text>().color = new Color(0.196f, 0.196f, 0.196f, 1f);
                                            answersPanel[panelIndex].transform.GetChild(i).GetChild(k).GetChild(j).GetComponent<Image>().sprite = ansblock;
                                            answersPanel[panelIndex].transform.GetChild(i).transform.GetChild(k).GetChild(j).GetComponent<Image>().color = new Color(1, 1, 1, 1);

                                        }
                                        
                                        // Both layouts are turned off so the new particles do not
                                        // shift the letters. particleOff, invoked 1 s later,
                                        // removes the particles and turns the layouts back on.
                                        answersPanel[panelIndex].transform.GetChild(i).GetComponent<HorizontalLayoutGroup>().enabled = false;
                                        answersPanel[panelIndex].transform.GetChild(i).GetChild(k).GetComponent<HorizontalLayoutGroup>().enabled = false;

                                        for (int l = 0; l < childlenth; l++)
                                        {


                                            Instantiate(particleSystem, answersPanel[panelIndex].transform.GetChild(i).GetChild(k));
                                            // Particle l is child childlenth + l and is moved onto
                                            // letter l.
                                            answersPanel[panelIndex].transform.GetChild(i).GetChild(k).GetChild(childlenth + l).transform.position = answersPanel[panelIndex].transform.GetChild(i).GetChild(k).GetChild(l).transform.position;
                                        }

                                        sparkleSound.SetActive(true);
                                        Invoke("sparlkeoff", 1);
                                        Invoke("particleOff", 1f);
                                        nextwordCount++;  
                                       
                                    }





                                }
                                else {
                                    wrongLengthSubRows++;
                                    Debug.Log(" g han lenth not matched");
                                }
                            }




                            // Row 3 checks only sub-row 0, the same rule as in resetwordpanel2.
                            if (i == 3)
                            {
                                k++;
                            }

                        }
                    }



                }




                // When no sub-row is active, both counts are 0 and the message shows as well.
                if (wrongLengthSubRows == checkedSubRows)
                {

                    lenthMessage.SetActive(true);
                    Invoke("wordlentoff", 1f);

                }

                
            }
            else
            {
               
                alreadydiscovered.SetActive(true);

                Invoke("alreadydiscoveredOff", 1f);

               
            }

            if (consAns == false)
            {
                consecutiveAns = 0;
            }

        }
    }

    void alreadydiscoveredOff()
    {
        alreadydiscovered.SetActive(false);
    }
    /// <summary>
    /// Destroys the particles that come after the letter boxes in every sub-row whose layout was
    /// turned off. Then it turns all layouts back on.
    /// </summary>
    void particleOff()
    {
        for (int i = 0; i < answersPanel[panelIndex].transform.childCount; i++)
        {
            if (answersPanel[panelIndex].transform.GetChild(i).GetComponent<HorizontalLayoutGroup>().enabled == false)
            {
                // Both sub-rows of every row whose own layout is off are checked, including those
                // of row 3.
                for (int k = 0; k < 2; k++)
                {
                    if (answersPanel[panelIndex].transform.GetChild(i).GetChild(k).GetComponent<HorizontalLayoutGroup>().enabled == false)
                    {

                        // The sub-row holds its letter boxes and one particle each, so the
                        // particles sit from half its child count on, whatever word came later.
                        int wordLength = answersPanel[panelIndex].transform.GetChild(i).GetChild(k).childCount / 2;
                        for (int j = 0; j < wordLength; j++)
                        {
                            Destroy(answersPanel[panelIndex].transform.GetChild(i).GetChild(k).GetChild(wordLength + j).gameObject);
                        }

                    }
                    answersPanel[panelIndex].transform.GetChild(i).GetChild(k).GetComponent<HorizontalLayoutGroup>().enabled = true;
                }

            }
            // Every row's layout ends up enabled, whether or not particles were removed from it.
            answersPanel[panelIndex].transform.GetChild(i).GetComponent<HorizontalLayoutGroup>().enabled = true;



        }
    }
}
