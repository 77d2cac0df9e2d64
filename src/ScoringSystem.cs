using UnityEngine;
using UnityEngine.UI;

public class ScoringSystem : MonoBehaviour
{
    /// <summary>
    /// This is static, so collectors can reach it; each new game starts it at zero.
    /// </summary>
    public static int kazoo;
    public GameObject scoreText;

    void Start()
    {
        kazoo = 0;
    }

    void Update()
    {
        scoreText.GetComponent<Text>().text = "KAZOO:" + kazoo;
    }
}
