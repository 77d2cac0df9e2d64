/*
 * Loads the Game scene a fixed delay after start, 27 seconds unless set in the Inspector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scenetimer : MonoBehaviour
{
    [SerializeField] private float delayInSeconds = 27f;

    public void Start()
    {
        StartCoroutine(WaitAndLoad());
    }

    IEnumerator WaitAndLoad()
    {
        yield return new WaitForSeconds(delayInSeconds);
        SceneManager.LoadScene("Game");
    }
}
