/*
 * Sends the player to a respawn point when the Player-tagged collider enters without the second
 * super kazoo. The coroutine marks the player dead, so Player starts no new input coroutines, then
 * plays a sound and starts the fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class LavaTrigger : MonoBehaviour
{
    public Transform teleportTarget;

    public GameObject teleportPlayer;

    public Player bS;
    public AudioSource DieByLavaSound;

    // Start is called before the first frame update
    void Start()
    {
        
    }



    public Fadein fadein;


    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && bS.isSuper2Collected == false)
        {
            StartCoroutine(DieByLava());
        }
    }

    IEnumerator DieByLava()
    {
        bS.isAlive = false;
        print("you died");
        DieByLavaSound.Play();
        fadein.FadeIn();
        // Two seconds matches the fade's ramp, so the move happens once the screen is fully black.
        yield return new WaitForSeconds(2f);
        teleportPlayer.transform.position = teleportTarget.transform.position;
        // Pushes the new position to physics at once so the CharacterController uses it.
        Physics.SyncTransforms();
        print("teleported");
        bS.isAlive = true;



    }
}
