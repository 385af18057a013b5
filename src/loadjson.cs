using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// Loads the level GameVariables.objectindex from the bundled level list and lays it out on the
/// game screen: its letters, its hidden answers and its extra words.
/// </summary>
public class loadjson : MonoBehaviour
{
    public int levelNumbers;
    public GameObject[] wordPanel;
    public int answerArrayLenth;
    public string[] valid;
    public wordComparison wordobj;
    public GameObject[] charcterPanels;
    public GameObject letterBox;
    JsonData worddata;

    void Awake()
    {
        TextAsset file = Resources.Load("gamelevels") as TextAsset;
        worddata = JsonMapper.ToObject(file.ToString());
        Chapternum();
        Charreuse();
        wordCharReuse();
        validWords();
    }

    /// <summary>
    /// Entry 0 of the chapters is a placeholder, so ChapterIndex 0 reads chapter 1.
    /// </summary>
    public void Chapternum()
    {
        levelNumbers = (int)worddata["chapters"][GameVariables.ChapterIndex + 1]["num_levels"];
    }

    JsonData level()
    {
        return worddata["levels"][GameVariables.objectindex];
    }

    /// <summary>
    /// Shows the panel named for the letter count, with its n letter tiles at children n to 2n-1.
    /// </summary>
    void Charreuse()
    {
        string letters = (string)level()["letters"];
        int n = letters.Length;
        for (int i = 0; i < charcterPanels.Length; i++)
        {
            charcterPanels[i].SetActive(charcterPanels[i].name == "Charcter Panel" + n);
            if (charcterPanels[i].activeSelf)
            {
                wordobj.charcterpanel = charcterPanels[i];
            }
        }
        for (int i = 0; i < n; i++)
        {
            Transform tile = wordobj.charcterpanel.transform.GetChild(n + i);
            tile.gameObject.SetActive(true);
            tile.GetChild(0).GetComponent<Text>().text = letters[i].ToString();
        }
    }

    /// <summary>
    /// Up to 4 answers use panel 0, one a row. More use panel 1, two a row in sub-rows 0 and 1.
    /// Each letter box hides its letter with a text alpha of 0.
    /// </summary>
    void wordCharReuse()
    {
        JsonData answers = level()["answers"];
        answerArrayLenth = answers.Count;
        wordobj.panelIndex = answerArrayLenth <= 4 ? 0 : 1;
        wordPanel[wordobj.panelIndex].SetActive(true);
        wordPanel[1 - wordobj.panelIndex].SetActive(false);
        for (int i = 0; i < answerArrayLenth; i++)
        {
            Transform row = wordPanel[wordobj.panelIndex].transform.GetChild(wordobj.panelIndex == 0 ? i : i / 2);
            row.gameObject.SetActive(true);
            if (wordobj.panelIndex == 1)
            {
                row = row.GetChild(i % 2);
                row.gameObject.SetActive(true);
            }
            foreach (char letter in (string)answers[i])
            {
                GameObject box = Instantiate(letterBox, row);
                box.transform.GetChild(0).GetComponent<Text>().text = letter.ToString();
                box.transform.GetChild(0).GetComponent<Text>().color = new Color(0.196f, 0.196f, 0.196f, 0);
            }
        }
    }

    void validWords()
    {
        JsonData words = level()["valid"];
        valid = new string[words.Count];
        for (int i = 0; i < words.Count; i++)
        {
            valid[i] = (string)words[i];
        }
    }
}
