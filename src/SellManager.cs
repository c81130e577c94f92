/*
 * Cycles background music with a button. Start stops the source and hooks up the switch button.
 * Each click advances to the next clip, wraps to the first after the last, and plays it from the
 * beginning.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellManager : MonoBehaviour
{
    /// <summary>
    /// Starting at -1 makes the first click select clip 0.
    /// </summary>
    private int currentBGMIndex = -1; // 현재 재생 중인 BGM 인덱스

    [Header("오디오 관련")]
    public AudioSource bgmSource;
    public AudioClip[] bgmClips;

    [Header("전환 버튼")]
    public Button switchBGMButton;

    void Start()
    {
        if (bgmSource != null)
        {
            // Disabling play-on-awake and stopping keeps the scene silent until the first click.
            bgmSource.playOnAwake = false;
            bgmSource.Stop();
        }

        if (switchBGMButton != null)
        {
            switchBGMButton.onClick.AddListener(SwitchToNextBGM);
        }
        else
        {
            Debug.LogError("버튼이 연결되어 있지 않습니다.");
        }
    }

    void SwitchToNextBGM()
    {
        if (bgmClips == null || bgmClips.Length == 0)
        {
            Debug.LogError("BGM 리스트가 비어 있습니다.");
            return;
        }

        // 다음 인덱스 계산
        currentBGMIndex = (currentBGMIndex + 1) % bgmClips.Length;

        // 유효성 체크
        if (bgmClips[currentBGMIndex] == null)
        {
            Debug.LogError($"bgmClips[{currentBGMIndex}]가 null입니다.");
            // The index has already advanced, so the next click moves past this empty slot to the
            // following clip.
            return;
        }

        Debug.Log($"전환: {currentBGMIndex}번 - {bgmClips[currentBGMIndex].name}");

        bgmSource.Stop();
        bgmSource.clip = bgmClips[currentBGMIndex];
        bgmSource.Play();
    }
}
