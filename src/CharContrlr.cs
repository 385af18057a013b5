using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the children in groups of eight as the scrollbar moves down, and hides them again as it
/// moves up.
/// </summary>
public class CharContrlr : MonoBehaviour
{
   public GameObject scrollbar;
    float value = 1;
    public bool check;
    string fixvalue;
    float threshold;
    int a, b, groupStart, groupEnd, e, f;

  


    void Start()
    {
        // The threshold starts at 0.96 and moves 0.04 per group. Children groupStart to
        // groupEnd - 1 are the next group to show, which starts as 15 to 22.
        threshold = 0.96f;
        a = 0;
        b = 7;
        groupStart = 15;
        groupEnd = 23;
    }

    public void scrollvaluechange()
    {
        if (scrollbar.GetComponent<Scrollbar>().value < value) {
            // When the direction changes, the threshold shifts 0.04 once.
            if (check)//move down
            {
                Debug.Log("check condition down");
                check = false;
                threshold -= 0.04f;
            }
            // Shows at most one group per call, even if the value jumped past several thresholds.
            if (scrollbar.GetComponent<Scrollbar>().value < threshold) {

                threshold -= 0.04f;
                for (int i = groupStart; i < groupEnd; i++)
                {
                    this.gameObject.transform.GetChild(i).gameObject.SetActive(true);
                }
                groupStart += 8;
                groupEnd += 8;
            }
            value = scrollbar.GetComponent<Scrollbar>().value;
        }
        else {

            if (!check)//move up
            {
                threshold += 0.04f;
                check = true;
            }
            if (scrollbar.GetComponent<Scrollbar>().value > threshold)
            {
                threshold += 0.04f;
                // Steps back to the group shown most recently and hides it. groupStart and
                // groupEnd must stay within the child count.
                groupStart -= 8;
                groupEnd -= 8;
                for (int i = groupStart; i < groupEnd; i++)
                {
                    this.gameObject.transform.GetChild(i).gameObject.SetActive(false);
                }
             
            }
            value = scrollbar.GetComponent<Scrollbar>().value;
        }
        
       

    }

   

}
