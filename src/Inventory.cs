/*
 * Holds per-slot fullness flags and slot objects, and polls the 1 key each frame.
 */
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public bool[] isFull;

    public GameObject[] slots;

    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {

        }
    }

}
