/*
 * Types an opening message into a text label with a randomised blip per character, then loads the
 * title scene three seconds after the text is complete. A left click while typing stops the
 * coroutine, shows the whole text at once and cuts the sound. Both the click and the natural end
 * of typing try to schedule the scene change, and isSceneChangeStarted lets only the first of them
 * do so.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpeningText : MonoBehaviour
{
    [Header("Reference")]
    public TextMeshProUGUI scoreText;
    [TextArea(3, 5)]
    public string endingText = "New York, 199X.\nSomewhere between Blockbuster and oblivion,\nthere’s still one place left. The 8th Avenue video store.";
    [Header("Typing Effect Settings")]
    public float typingSpeed = 0.1f;

    private Coroutine typingCoroutine;

    [Header("Audio")]
    public AudioClip Blip2; 
    private AudioSource audioSource;

    private bool isTypingDone = false;
    private bool isSceneChangeStarted = false;

    void Start()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;
        audioSource.loop = false;
        ShowEndingText(); 
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) 
        {
            if (!isTypingDone)
            {
                if (typingCoroutine != null)
                {
                    StopCoroutine(typingCoroutine);
                }
                scoreText.text = endingText;
                isTypingDone = true;
                audioSource.Stop(); 
            }

            // This runs on the same click that completes the text, so one click both skips the
            // typing and starts the three-second wait. Later clicks do nothing.
            if (!isSceneChangeStarted)
            {
                StartCoroutine(GoToTitleSceneAfterDelay(3f));
                isSceneChangeStarted = true;
            }
        }
    }

    public void ShowEndingText()
    {
        if (typingCoroutine != null)
        {
            StopCoroutine(typingCoroutine);
        }
        typingCoroutine = StartCoroutine(TypeText(endingText));
    }

    IEnumerator TypeText(string fullText)
    {
        scoreText.text = "";
        for (int i = 0; i < fullText.Length; i++)
        {
            scoreText.text += fullText[i];
            AnimSound(); 
            yield return new WaitForSeconds(typingSpeed); 
        }
        isTypingDone = true;

        if (!isSceneChangeStarted)
        {
            StartCoroutine(GoToTitleSceneAfterDelay(3f));
            isSceneChangeStarted = true;
        }

    }

    void AnimSound()
    {
        if (audioSource != null && Blip2 != null)
        {
            // Pitch varies between 0.95 and 1.05 and volume between 0.6 and 1.0 on each character,
            // so repeated blips do not sound identical.
            audioSource.pitch = Random.Range(0.95f, 1.05f); 
            audioSource.volume = Random.Range(0.6f, 1.0f); 
            audioSource.PlayOneShot(Blip2);
        }
    }

    IEnumerator GoToTitleSceneAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene("Title");
    }
}
