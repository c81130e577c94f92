/*
 * Fades a full-screen image by changing only its alpha and keeping its colour. On Start the image
 * is set opaque and fades to clear over fadeDuration. FadeOutAndLoadScene starts a fade from clear
 * to opaque over fadeoutDuration.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FadeController : MonoBehaviour
{
    public Image fadeImage;
    public float fadeDuration = 1f;
    public float fadeoutDuration = 1f;

    void Start()
    {
        StartCoroutine(FadeIn());
    }

    public void FadeOutAndLoadScene()
    {
        StartCoroutine(FadeOut());
    }

    IEnumerator FadeOut()
    {
        float elapsed = 0f;
        Color color = fadeImage.color;

        while (elapsed < fadeoutDuration)
        {
            elapsed += Time.deltaTime;
            // For example, with a duration of 1 and 0.25 seconds elapsed, alpha is 0.25. Clamp01
            // holds the overshooting last frame at exactly 1.
            color.a = Mathf.Clamp01(elapsed / fadeoutDuration);
            fadeImage.color = color;
            yield return null;
        }
    }

    IEnumerator FadeIn()
    {
        float elapsed = 0f;
        Color color = fadeImage.color;
        color.a = 1f;
        fadeImage.color = color;

        while (elapsed < fadeDuration)
        {
            elapsed += Time.deltaTime;
            color.a = 1f - Mathf.Clamp01(elapsed / fadeDuration);
            fadeImage.color = color;
            yield return null;
        }
    }
}
