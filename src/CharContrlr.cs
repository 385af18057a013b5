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
    float vfix;
    int a, b, c, d, e, f;

  


    void Start()
    {
        // The threshold starts at 0.96 and moves 0.04 per group. Children c to d-1 are the next
        // group to show, which starts as 15 to 22.
        vfix = 0.96f;
        a = 0;
        b = 7;
        c = 15;
        d = 23;
    }

    public void scrollvaluechange()
    {
        if (scrollbar.GetComponent<Scrollbar>().value < value) {
            // When the direction changes, the threshold shifts 0.04 once.
            if (check)//move down
            {
                Debug.Log("check condition down");
                check = false;
                vfix -= 0.04f;
            }
            // Shows at most one group per call, even if the value jumped past several thresholds.
            if (scrollbar.GetComponent<Scrollbar>().value < vfix) {

                vfix -= 0.04f;
                for (int i = c; i < d; i++)
                {
                    this.gameObject.transform.GetChild(i).gameObject.SetActive(true);
                }
                c += 8;
                d += 8;
            }
            value = scrollbar.GetComponent<Scrollbar>().value;
        }
        else {

            if (!check)//move up
            {
                vfix += 0.04f;
                check = true;
            }
            if (scrollbar.GetComponent<Scrollbar>().value > vfix)
            {
                vfix += 0.04f;
                // Steps back to the group shown most recently and hides it. c and d must stay
                // within the child count.
                c -= 8;
                d -= 8;
                for (int i = c; i < d; i++)
                {
                    this.gameObject.transform.GetChild(i).gameObject.SetActive(false);
                }
             
            }
            value = scrollbar.GetComponent<Scrollbar>().value;
        }
        
       

    }

   

}
