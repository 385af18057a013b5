/*
 * Holds a level panel reference, and its Start does nothing.
 */
using UnityEngine;

public class levelDell : MonoBehaviour
{
    public  GameObject levelpanel;
    void Start()
    {
        
    }

    
}
