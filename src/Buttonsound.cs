/*
 * Plays one click sound through an AudioSource each time the assigned button is clicked. The
 * listener is hooked in Start, and it logs instead of playing when the source or clip is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buttonsound : MonoBehaviour
{
    [Header("소리 관련")]
    public AudioSource audioSource;
    public AudioClip clickSound;

    [Header("버튼")]
    public Button targetButton;

    void Start()
    {
        if (targetButton != null)
        {
            targetButton.onClick.AddListener(PlayClickSound);
        }
        else
        {
            Debug.LogError("버튼이 연결되지 않았습니다.");
        }
    }

    private void PlayClickSound()
    {
        if (audioSource != null && clickSound != null)
        {
            // PlayOneShot lets rapid clicks overlap rather than cutting off the previous sound.
            audioSource.PlayOneShot(clickSound);
        }
        else
        {
            Debug.LogWarning("오디오 소스 또는 효과음이 없습니다.");
        }
    }
}
