/*
 * Each frame, turns the slot image fully opaque white once the player holds the fourth super
 * kazoo; nothing here dims it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectedSlot4Check : MonoBehaviour
{
    public Player bS;

    public Image image;

    private void Update()
    {
        if (bS.isSuper4Collected == true)
        {
            image.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
    }
}
