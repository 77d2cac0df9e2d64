/*
 * Any trigger entry plays the sound, counts one kazoo and destroys this object.
 */
using UnityEngine;

public class CollectKazoos : MonoBehaviour
{
    public AudioSource collectSound;

    private void OnTriggerEnter(Collider other)
    {
        collectSound.Play();
        ScoringSystem.kazoo++;
        Destroy(gameObject);
    }

}
