/*
 * Lets the player drag from this object to draw a line through point markers and spell a word from
 * the letters it passes over. OnBeginDrag anchors a LineRenderer and shows the word box
 * contString. OnDrag then moves the object and the line's last vertex with the pointer, while
 * OnTriggerEnter2D adds a vertex for each "LRP" point and appends each "charcters" letter to
 * currentWord. OnEndDrag hands currentWord to wordobj.compare, collapses the line, re-enables
 * every disabled collider and clears the word. firstchar can seed the word with the letter tied to
 * this object, and FirstCharOf undoes that seeding.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class LineRenderController : MonoBehaviour , IBeginDragHandler, IDragHandler, IEndDragHandler {

    /// <summary>
    /// Static, so it is shared by every instance: it holds the object being dragged and is null
    /// between drags.
    /// </summary>
    public static GameObject ItemBringDrag;
    Vector3 startPosition;
    Vector3 trnsfrmPos;
    Transform startParent;
    /// <summary>
    /// Number of line vertices in use: the start plus the pointer (2), plus one for each point
    /// collected. OnEndDrag resets it.
    /// </summary>
    int adpoint = 2;
    public int numCapVertices;
    bool addingPoints = false;
    Vector3 lastpos;
    Vector3 lineStart;
    public GameObject contString;
    bool collectingLetters = false;
    public wordComparison wordobj;
    List<Collider2D> pointColliders = new List<Collider2D>();
    List<Collider2D> letterColliders = new List<Collider2D>();
    public string currentWord = "\0";
    private float Swidth = 60;
    /// <summary>
    /// Starts at 1, so the word box already has room for one 60-unit slot before any letter is
    /// added.
    /// </summary>
    private int charcterCouunt = 1;
    public int numCornerVertices = 90;
    public float Width = 0.1f;
    bool useCurve = true;
    bool lineBreak = false;
    public GameObject joinsound;
    public void OnBeginDrag(PointerEventData eventData)
    {
        ItemBringDrag = gameObject;
        startPosition = transform.position;
        lineStart = transform.position;
        lineStart.z = Camera.main.nearClipPlane;
        startParent = transform.parent;
        Vector3 newpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        newpos.z = Camera.main.nearClipPlane;
        // Vertex 0 takes the pointer position only for now; the first OnDrag moves it to
        // lineStart.
        gameObject.GetComponent<LineRenderer>().SetPosition(0, newpos);
        addingPoints = true;

        contString.SetActive(true);
        collectingLetters = true;

    }
    public void OnDrag(PointerEventData eventData)
    {
        Vector3 newpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        newpos.z = Camera.main.nearClipPlane;
        transform.position = newpos;
        // Applied on every drag frame, so a vertex added by OnTriggerEnter2D shows up on the next
        // move.
        gameObject.GetComponent<Collider2D>().GetComponent<LineRenderer>().positionCount = adpoint;
        if (adpoint != 2)
        {
            Vector3 pointpos1 = gameObject.GetComponent<LineRenderer>().GetPosition(adpoint - 1);
            Vector3 pointpos2 = gameObject.GetComponent<LineRenderer>().GetPosition(adpoint - 2);
            // When the last two vertices are within 0.5 units on both axes, the last one is pinned
            // onto the previous one and lineBreak is set. For example, (1,1) and (1.3,1.2) get
            // pinned.
            if ((Mathf.Abs(pointpos1.y-pointpos2.y)<0.5)&&(Mathf.Abs(pointpos1.x - pointpos2.x)<0.5))
            {
                Debug.Log("point difference = " + (pointpos1.y - pointpos2.y));
                gameObject.GetComponent<LineRenderer>().SetPosition(adpoint - 1, gameObject.GetComponent<LineRenderer>().GetPosition(adpoint-2));
                lineBreak = true;
            }
            else
            {
                gameObject.GetComponent<LineRenderer>().SetPosition(adpoint-1, newpos);
                Debug.Log("khicho khicho");
            }

            if (lineBreak)
            {
                // pointpos1 was read before the pin, so the pin releases once the pointer is more
                // than 0.4 from that old position on either axis.
                if ((Mathf.Abs(pointpos1.y - newpos.y) > 0.4) || (Mathf.Abs(pointpos1.x - newpos.x) > 0.4))
                {
                    Debug.Log("break condition");
                    gameObject.GetComponent<LineRenderer>().SetPosition(adpoint - 1, newpos);
                    lineBreak = false;
                }
            }
        }
        else
        {
            // With only two vertices, the segment runs from the object's starting spot to the
            // pointer.
            gameObject.GetComponent<LineRenderer>().SetPosition(adpoint-2, lineStart);
            gameObject.GetComponent<LineRenderer>().SetPosition(adpoint-1, newpos);
        }
        gameObject.GetComponent<LineRenderer>().numCornerVertices = numCornerVertices;
        gameObject.GetComponent<LineRenderer>().numCapVertices = numCapVertices;
        
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        ItemBringDrag = null;
        transform.position = startPosition;
        gameObject.GetComponent<LineRenderer>().positionCount = 2;
        gameObject.GetComponent<LineRenderer>().SetPosition(1, transform.position);
        gameObject.GetComponent<LineRenderer>().SetPosition(0, transform.position);
        adpoint = 2;
        addingPoints = false;
        // The word is handed over before currentWord is cleared below, so compare sees the whole
        // drag's letters.
        wordobj.textCompare = currentWord;
        wordobj.compare();
        collectingLetters = false;
        // Re-enables the points and letters that were switched off during the drag, so they can be
        // hit again next time.
        for (int i = 0; i <pointColliders.Count; i++)
        {
            pointColliders[i].enabled = true;
        }
        // The first pass empties the list, so the loop runs at most once.
        for (int i = 0; i < pointColliders.Count; i++)
        {
            pointColliders.RemoveRange(0, pointColliders.Count);
        }
        for (int i = 0; i < letterColliders.Count; i++)
        {
            letterColliders[i].enabled = true;
        }
        for (int i = 0; i < letterColliders.Count; i++)
        {
            letterColliders.RemoveRange(0, letterColliders.Count);
        }
        contString.SetActive(false);
        // Resets the width counter to match the single slot that firstchar restores.
        charcterCouunt = 1;
        currentWord = string.Empty;
        contString.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
    }

    private void soundOff()
    {
        joinsound.SetActive(false);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if ((addingPoints) && other.tag == "LRP")
        {
            // The collider is kept so it can be re-enabled when the drag ends.
            pointColliders.Add(other.GetComponent<Collider2D>());
            adpoint++;
            lastpos = other.transform.position;
            lastpos.z = Camera.main.nearClipPlane;
            // Disabling it stops the same point from firing again and adding a duplicate vertex in
            // this drag.
            other.GetComponent<Collider2D>().enabled = false;
            joinsound.SetActive(true);
            // The join sound object stays active for 0.3 seconds, then soundOff hides it.
            Invoke("soundOff", 0.3f);
        }
        if (other.tag=="charcters")
        {
            // The collider is listed even when no word is being collected, but only collected
            // letters are disabled.
            letterColliders.Add(other.GetComponent<Collider2D>());
            if(collectingLetters){
            other.GetComponent<Collider2D>().enabled = false;
            charcterCouunt++;
            // The box grows 60 units per letter. One letter after start makes the count 2 and the
            // width 120.
            Swidth = 60 * charcterCouunt;
            contString.GetComponent<RectTransform>().sizeDelta = new Vector2(Swidth,100);
            // The letter's text comes from its first child's Text.
            currentWord = currentWord + other.transform.GetChild(0).GetComponent<Text>().text;
            contString.transform.GetChild(0).GetComponent<Text>().text = currentWord;
            }
        }
    }

    void Update()
    {
        // The width curve is rebuilt every frame. With useCurve, the keys are 0.2 and 0.3;
        // otherwise the width is a constant 1. Either result is scaled by Width.
        AnimationCurve curve = new AnimationCurve();
        if (useCurve)
        {
            curve.AddKey(0.2f, 0.2f);
            curve.AddKey(0.3f, 0.3f);
        }
        else
        {
            curve.AddKey(0, 1);
            curve.AddKey(1, 1);
        }
        gameObject.GetComponent<LineRenderer>().widthCurve = curve;
        gameObject.GetComponent<LineRenderer>().widthMultiplier = Width;
    }

    public void firstchar()
    {
        joinsound.SetActive(true);
        Invoke("soundOff", 0.3f);
        contString.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
        currentWord = string.Empty;
        // Width 60 matches the one slot for the seeded letter, in line with charcterCouunt's
        // starting value.
        contString.GetComponent<RectTransform>().sizeDelta = new Vector2(60, 100);
        int siblingIndex;
        GameObject charcterPanel;
        // Each panel name ending in N puts this object N siblings after its letter. In "Charcter
        // Panel4", an object at index 5 reads its letter from index 1. If the parent name matches
        // none of these, only the reset above happens.
        if (gameObject.transform.parent.name == "Charcter Panel3")
        {
            contString.SetActive(true);
            charcterPanel = gameObject.transform.parent.gameObject;
            siblingIndex = gameObject.transform.GetSiblingIndex();
            currentWord = charcterPanel.transform.GetChild(siblingIndex - 3).GetChild(0).GetComponent<Text>().text;
            letterColliders.Add(charcterPanel.transform.GetChild(siblingIndex - 3).GetComponent<Collider2D>());
            // The seeded letter is disabled and listed, so the drag can't add it a second time and
            // OnEndDrag or FirstCharOf can re-enable it.
            charcterPanel.transform.GetChild(siblingIndex - 3).GetComponent<Collider2D>().enabled = false;
            contString.transform.GetChild(0).GetComponent<Text>().text = currentWord;
        }
        else if (gameObject.transform.parent.name == "Charcter Panel4")
        {
            contString.SetActive(true);
            charcterPanel = gameObject.transform.parent.gameObject;
            siblingIndex = gameObject.transform.GetSiblingIndex();
            currentWord = charcterPanel.transform.GetChild(siblingIndex - 4).GetChild(0).GetComponent<Text>().text;
            letterColliders.Add(charcterPanel.transform.GetChild(siblingIndex - 4).GetComponent<Collider2D>());
            charcterPanel.transform.GetChild(siblingIndex - 4).GetComponent<Collider2D>().enabled = false;
            contString.transform.GetChild(0).GetComponent<Text>().text = currentWord;
        }
        else if (gameObject.transform.parent.name == "Charcter Panel5")
        {
            contString.SetActive(true);
            charcterPanel = gameObject.transform.parent.gameObject;
            siblingIndex = gameObject.transform.GetSiblingIndex();
            currentWord = charcterPanel.transform.GetChild(siblingIndex - 5).GetChild(0).GetComponent<Text>().text;
            letterColliders.Add(charcterPanel.transform.GetChild(siblingIndex - 5).GetComponent<Collider2D>());
            charcterPanel.transform.GetChild(siblingIndex - 5).GetComponent<Collider2D>().enabled = false;
            contString.transform.GetChild(0).GetComponent<Text>().text = currentWord;
        }
        else if (gameObject.transform.parent.name == "Charcter Panel6")
        {
            contString.SetActive(true);
            charcterPanel = gameObject.transform.parent.gameObject;
            siblingIndex = gameObject.transform.GetSiblingIndex();
            currentWord = charcterPanel.transform.GetChild(siblingIndex - 6).GetChild(0).GetComponent<Text>().text;
            letterColliders.Add(charcterPanel.transform.GetChild(siblingIndex - 6).GetComponent<Collider2D>());
            charcterPanel.transform.GetChild(siblingIndex - 6).GetComponent<Collider2D>().enabled = false;
            contString.transform.GetChild(0).GetComponent<Text>().text = currentWord;
        }
        else if (gameObject.transform.parent.name == "Charcter Panel7")
        {
            contString.SetActive(true);
            charcterPanel = gameObject.transform.parent.gameObject;
            siblingIndex = gameObject.transform.GetSiblingIndex();
            currentWord = charcterPanel.transform.GetChild(siblingIndex - 7).GetChild(0).GetComponent<Text>().text;
            letterColliders.Add(charcterPanel.transform.GetChild(siblingIndex - 7).GetComponent<Collider2D>());
            charcterPanel.transform.GetChild(siblingIndex - 7).GetComponent<Collider2D>().enabled = false;
            contString.transform.GetChild(0).GetComponent<Text>().text = currentWord;
        }
    }
    /// <summary>
    /// Hides the word box and re-enables the listed letters, undoing firstchar's letter bookkeeping
    /// but leaving currentWord as it is.
    /// </summary>
    public void FirstCharOf()
    {
        contString.SetActive(false);
        for (int i = 0; i < letterColliders.Count; i++)
        {
            letterColliders[i].enabled = true;
        }
        // As in OnEndDrag, the first pass clears the list and ends the loop.
        for (int i = 0; i < letterColliders.Count; i++)
        {
            letterColliders.RemoveRange(0, letterColliders.Count);
        }
    }
}
