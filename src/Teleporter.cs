/*
 * Any trigger entry moves the assigned player to the target, syncing physics immediately.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour
{
    public Transform teleportTarget;

    public GameObject thePlayer;
    private void OnTriggerEnter(Collider other)
    {
        thePlayer.transform.position = teleportTarget.transform.position;
        Physics.SyncTransforms();
    }
}
