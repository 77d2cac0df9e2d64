/*
 * Fades a black image from clear to opaque over two seconds on request, then hides it three
 * seconds after the call. Start first takes the image from this object and hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fadein : MonoBehaviour
{
    public Image blackFade;

    // Start is called before the first frame update
    void Start()
    {
        blackFade = GetComponent<Image>();
        blackFade.enabled = false;
    }

    public void FadeIn()
    {
        print("fadein?");
        blackFade.enabled = true;
        blackFade.canvasRenderer.SetAlpha(0.0f);
        blackFade.CrossFadeAlpha(1f, 2f, false);
        StartCoroutine(BlackFadeout());

    }

    IEnumerator BlackFadeout()
    {
        yield return new WaitForSeconds(3f);
        blackFade.enabled = false;
        print("fadeout?");
    }
}
