/*
 * Reveals text one character at a time, waiting typingSpeed seconds between characters. A click
 * sound plays for each non-whitespace character when a sound is set. Calling StartTyping again
 * stops the running reveal and restarts with the new text.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class TypewriterEffect : MonoBehaviour
{
    [Header("타이핑 속도")]
    public float typingSpeed = 0.05f;

    [Header("텍스트 박스")]
    public TextMeshProUGUI textBox;

    [Header("타이핑 사운드")]
    public AudioSource typingAudioSource;
    public AudioClip typingSound;

    private Coroutine typingCoroutine;

    public void Awake()
    {
    }

    public void StartTyping(string fullText)
    {
        if (typingCoroutine != null)
            StopCoroutine(typingCoroutine);

        // The handle is kept so that the next call can stop this reveal before starting another.
        typingCoroutine = StartCoroutine(TypeText(fullText));
    }

    IEnumerator TypeText(string fullText)
    {
        textBox.text = "";

        foreach (char letter in fullText)
        {
            textBox.text += letter;

            // 공백은 사운드 재생 안함
            if (!char.IsWhiteSpace(letter) && typingSound != null)
            {
                typingAudioSource.PlayOneShot(typingSound);
            }

            yield return new WaitForSeconds(typingSpeed);
        }
    }
}
