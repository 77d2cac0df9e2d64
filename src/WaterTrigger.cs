/*
 * Works like the lava hazard, but for water. A Player-tagged entry without the third super kazoo
 * marks the player dead, plays a sound and starts the fade. After two seconds it moves the player
 * to the target, syncs physics and marks them alive again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class WaterTrigger : MonoBehaviour
{
    public Transform teleportTarget;

    public GameObject teleportPlayer;

    public Player bS;
    public AudioSource DrounedSound;

    // Start is called before the first frame update
    void Start()
    {
        
    }



    public Fadein fadein;


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && bS.isSuper3Collected == false)
        {
            StartCoroutine(Drouned());
        }
    }

    IEnumerator Drouned()
    {
        bS.isAlive = false;
        DrounedSound.Play();
        fadein.FadeIn();
        yield return new WaitForSeconds(2f);
        teleportPlayer.transform.position = teleportTarget.transform.position;
        Physics.SyncTransforms();
        bS.isAlive = true;



    }
}
