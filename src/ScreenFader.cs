/*
 * Fades a full-screen image from transparent to opaque over fadeDuration seconds, then loads the
 * named scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScreenFader : MonoBehaviour
{
    public Image fadeImage;
    public float fadeDuration = 1.0f;

    void Awake()
    {
        // 시작할 때 alpha를 0으로 (투명)
        if (fadeImage != null)
        {
            Color color = fadeImage.color;
            // Only the alpha changes, so the image keeps its colour.
            color.a = 0f;
            fadeImage.color = color;
        }
    }

    public void FadeAndLoadScene(string sceneName)
    {
        StartCoroutine(FadeOutAndLoad(sceneName));
    }

    IEnumerator FadeOutAndLoad(string sceneName)
    {
        float t = 0f;
        Color color = fadeImage.color;

        while (t < fadeDuration)
        {
            t += Time.deltaTime;
            // Alpha grows with elapsed time and reaches 0.5 halfway through. With fadeDuration at
            // zero or below the loop is skipped and the scene loads at once.
            color.a = Mathf.Clamp01(t / fadeDuration);
            fadeImage.color = color;
            yield return null;
        }

        SceneManager.LoadScene(sceneName);
    }
}
