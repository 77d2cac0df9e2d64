/*
 * Each frame, turns the slot image fully opaque white once the player holds the second super
 * kazoo; this script never dims it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectedSlot2Check : MonoBehaviour
{
    public Player bS;

    public Image image;

    private void Start()
    {
    }

    private void Update()
    {
        if (bS.isSuper2Collected == true)
        {
            image.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }
}
