/*
 * Drives one chapter entry. Every frame it reads the chapter number from its label and picks a
 * completed or normal sprite by comparing it with GameVariables.LockChapterIndex. When clicked, it
 * stores the label in the static chapname, which levelIndex later reads. It then opens a level
 * panel built from the level counts in the gamelevels JSON resource, which Start must have loaded
 * before the click.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class chapterManager : MonoBehaviour
{
    int index;
    public int levelnum;
    int siblingIndex;
    string jsonString;
    JsonData worddata;
    static int lastIndex = 200;

    public GameObject ChapterParent;
    public GameObject levelBox;
    public GameObject levelPanel;

    GameObject openPanel;

    public static bool[] chapExpand = { true, true, true, true, true ,true, true,true,true,true,true,  true, true,true,true, true,true,true,true,true,true};
    public static string chapname;

    public GameObject chapterComplete;
    public Sprite chapterBox;

    void Start()
    {
        TextAsset file = Resources.Load("gamelevels") as TextAsset;
        jsonString = file.ToString();

        worddata = JsonMapper.ToObject(jsonString);
       
    }

    
    // Update is called once per frame
    void Update()
    {
     // The chapter number is whatever follows the first eight characters of the label. int.Parse
     // throws if that part is empty or not an integer.
     string chaptername =  this.gameObject.transform.GetChild(0).GetComponent<Text>().text;
        char[] characters = chaptername.ToCharArray();
        chaptername = string.Empty;
        for (int i = 8; i < characters.Length; i++)
        {
            chaptername += characters[i];
        }

        index = int.Parse(chaptername);
        Debug.Log("index in start is " + index);
        Debug.Log("chapter index in start is " + GameVariables.LockChapterIndex);

        // With LockChapterIndex 2, chapters 1 and 2 get the completed sprite, and chapter 3 onward
        // gets chapterBox.
        if (index-1 < GameVariables.LockChapterIndex)
        {
            Debug.Log("if in start " + index);
            this.gameObject.transform.GetChild(1).GetComponent<Image>().sprite =chapterComplete.GetComponent<Image>().sprite;
        }
        else
        {
            this.gameObject.transform.GetChild(1).GetComponent<Image>().sprite = chapterBox;
            Debug.Log("in else in update " + index);
        }
    }

    public void chapterIndex()
    {
        string chaptername = this.gameObject.transform.GetChild(0).GetComponent<Text>().text;
        chapname = chaptername;

          char[] characters = chaptername.ToCharArray();
        chaptername = string.Empty;
        for (int i = 8; i < characters.Length; i++) {
            chaptername+=characters[i];
          
        }
        siblingIndex = this.gameObject.transform.GetSiblingIndex();
        index = int.Parse(chaptername);
        Debug.Log("index= "+index);

        showLevelPanel();
    }
    void showLevelPanel()
    {
        Debug.Log(worddata["chapters"][index]["num_levels"]);

     

        levelnum = 0;
        // Adds num_levels of entries 0 to index-1, as levelIndex does. For index 3, entries 0 to 2
        // are added.
        for (int i = 0; i < index; i++)
        {
          
            levelnum += (int)worddata["chapters"][i]["num_levels"];
          
        }
        Debug.Log("total number of levels of chapters are " + levelnum);

        // Each click makes a new panel under the object named Canvas, and openPanel keeps only the
        // latest one.
        openPanel=Instantiate(levelPanel, GameObject.Find("Canvas").transform);
        openPanel.SetActive(true);

        for (int i=0; i<(int)worddata["chapters"][index]["num_levels"];i++)
        {
           

           
            // Child 0 of the panel is its close button, so the box made at step i is child i + 1.
            // Its label gets the running level number appended: with levelnum 20, the first box
            // ends in 21.
            Instantiate(levelBox, openPanel.transform);
            openPanel.transform.GetChild(i + 1).GetChild(0).GetComponent<Text>().text = openPanel.transform.GetChild(i+1).GetChild(0).GetComponent<Text>().text + (levelnum+ (i + 1));


        }

        Debug.Log("last index = ");
        openPanel.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => { onclickdestroy(); });
    }

    void onclickdestroy()
    {

        Destroy(openPanel);
       

    }
}
