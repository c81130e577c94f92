/*
 * Types a closing message into a text label one character at a time with a blip per character.
 * Separately, it loads the title scene twenty seconds after start, whether or not typing has
 * finished.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndingText : MonoBehaviour
{
    [Header("Reference")]
    public TextMeshProUGUI scoreText;
    [TextArea(3, 5)]
    public string endingText = "The lights go out, but the stories linger.\r\nSomewhere between the covers and the cracks —\r\nSomeone's memory still rewinds and plays again.";
    [Header("Typing Effect Settings")]
    public float typingSpeed = 0.1f;

    private Coroutine typingCoroutine;
    private bool isTypingDone = false;

    [Header("Audio")]
    public AudioClip Blip2;
    private AudioSource audioSource;

    void Start()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
        ShowEndingText();
        StartCoroutine(GoToTitleScene());
    }

    public void ShowEndingText()
    {
        if (isTypingDone)
        {
            return;
        }

        if (typingCoroutine != null)
        {
            StopCoroutine(typingCoroutine);
        }
        typingCoroutine = StartCoroutine(TypeText(endingText));
        // This is set as soon as typing starts rather than when it ends, so any later call is
        // ignored and the text is typed only once.
        isTypingDone = true;
    }

    IEnumerator TypeText(string fullText)
    {
        scoreText.text = "";
        for (int i = 0; i < fullText.Length; i++)
        {
            scoreText.text += fullText[i];
            AnimSound();
            // Each character waits typingSpeed seconds, so a 100-character message at the default
            // 0.1 takes about ten seconds.
            yield return new WaitForSeconds(typingSpeed);
        }
    }

    void AnimSound()
    {
        if (audioSource != null && Blip2 != null)
        {
            audioSource.PlayOneShot(Blip2);
        }
    }

    IEnumerator GoToTitleScene()
    {
        yield return new WaitForSeconds(20f);
        SceneManager.LoadScene("Title");
    }
}
