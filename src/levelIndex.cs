/*
 * Styles one level box from its label and opens that level when clicked. Start parses the level
 * number from the label and, by comparing it with GameVariables.Lockobjectindex, shows the box as
 * completed, as the current level, or leaves it unchanged. level combines the chapter label saved
 * by chapterManager with the box's position in its panel to set GameVariables.objectindex, then
 * loads GameScene.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityEngine.SceneManagement;


public class levelIndex : MonoBehaviour
{
    int levelnum;
    string jsonString;
    JsonData worddata;

    public GameObject levelCompleted;
    public GameObject Currentlevel;
    
    void Start()
    {
        TextAsset file = Resources.Load("gamelevels") as TextAsset;
        jsonString = file.ToString();
        worddata = JsonMapper.ToObject(jsonString);
       
        Debug.Log("in Start function");
        int num;
       
        string str = this.gameObject.transform.GetChild(0).GetComponent<Text>().text;
        char[] characters = str.ToCharArray();
        str = string.Empty;
        // Parses what follows the first six characters. chapterManager appends the running level
        // number to this label.
        for (int i = 6; i < characters.Length; i++)
        {
            str += characters[i];
        }
        Debug.Log("string is" + str);

         num = int.Parse(str);

        Debug.Log("level number in start " + num);
        Debug.Log("lock level number in start " + GameVariables.Lockobjectindex);

        // With Lockobjectindex 4, levels 1 to 4 look completed, level 5 is the current one, and
        // level 6 onward is left unchanged.
        if(num-1 < GameVariables.Lockobjectindex)
        {
            GetComponent<Button>().enabled = true;
            GetComponent<Image>().sprite = levelCompleted.GetComponent<Image>().sprite;
            this.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = true;
            this.gameObject.transform.GetChild(2).GetComponent<Image>().sprite = levelCompleted.transform.GetChild(2).GetComponent<Image>().sprite;
            this.gameObject.transform.GetChild(2).GetComponent<Image>().enabled = true;


        }
        else if(num-1==GameVariables.Lockobjectindex) {
            GetComponent<Button>().enabled = true;
            GetComponent<Image>().sprite = Currentlevel.GetComponent<Image>().sprite;
            this.gameObject.transform.GetChild(2).GetComponent<Image>().sprite = Currentlevel.transform.GetChild(2).GetComponent<Image>().sprite;
            this.gameObject.transform.GetChild(2).GetComponent<Image>().enabled = true;

        }

      
      
     
    }

    public void level()
    {
        Debug.Log("in level function");
      
        string chaptername = chapterManager.chapname;

        char[] characters = chaptername.ToCharArray();
        chaptername = string.Empty;
        for (int i = 8; i < characters.Length; i++)
        {
            chaptername += characters[i];
        }
        Debug.Log("string is" + chaptername);

        int index = int.Parse(chaptername);
      
        Debug.Log("chap index ="+index);
        for (int i = 0; i < index; i++)
        {

            levelnum += (int)worddata["chapters"][i]["num_levels"];

        }
        // Child 0 of the panel is the close button, so the first level box, at sibling index 1,
        // adds 0. With 20 levels in earlier chapters, the box at sibling index 3 gives 22.
        GameVariables.objectindex =levelnum +(this.gameObject.transform.GetSiblingIndex()-1);
        Debug.Log("level is" + GameVariables.objectindex);
        SceneManager.LoadScene("GameScene");

    }
   
}
