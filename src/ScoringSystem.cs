using UnityEngine;
using UnityEngine.UI;

public class ScoringSystem : MonoBehaviour
{
    /// <summary>
    /// This is static, so it keeps its value across scene loads until the program exits.
    /// </summary>
    public static int kazoo;
    public GameObject scoreText;

    void Update()
    {
        scoreText.GetComponent<Text>().text = "KAZOO:" + kazoo;
    }
}
