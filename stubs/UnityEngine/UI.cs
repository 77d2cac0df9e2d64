// Plain stand-in for the game engine's UI.
using System.Collections;

namespace UnityEngine
{
    public class CanvasRenderer
    {
        float alpha = 1;
        public void SetAlpha(float alpha) => this.alpha = alpha;
        public float GetAlpha() => alpha;
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color32 color;
        public CanvasRenderer canvasRenderer = new();

        /// <summary>
        /// ignoreTimeScale is ignored here, and the fade moves one fixed 0.02 s step per frame.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => StartCoroutine(Fade(alpha, duration));

        /// <summary>Moves the alpha linearly to the target over that many seconds of frames.</summary>
        IEnumerator Fade(float to, float duration)
        {
            float from = canvasRenderer.GetAlpha(), part = 0;
            for (int frame = 1; part < 1; frame++)
            {
                yield return null;
                part = Mathf.Clamp(frame * Time.deltaTime / duration, 0, 1);
                canvasRenderer.SetAlpha(from + (to - from) * part);
            }
        }
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}
