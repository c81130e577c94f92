/*
 * Plays background music from a clip array and steps to the next clip on a button press. Start
 * checks that clips and a source exist, hooks the button and starts clip 0. Each switch advances
 * the index with wraparound and restarts playback.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGMManager : MonoBehaviour
{
    [Header("오디오 관련")]
    public AudioSource bgmSource;
    public AudioClip[] bgmClips;

    [Header("전환 버튼")]
    public Button switchBGMButtonMain;


    private int currentBGMIndex = 0;

    private void Start()
    {
        // Both early returns skip hooking the button, so switching stays inactive when setup
        // fails.
        if (bgmClips.Length == 0)
        {
            Debug.LogError("bgmClips가 비어있습니다.");
            return;
        }

        if (bgmSource == null)
        {
            Debug.LogError("AudioSource가 연결되어 있지 않습니다.");
            return;
        }

        switchBGMButtonMain.onClick.AddListener(SwitchToNextBGM);
        PlayCurrentBGM();
    }

    private void SwitchToNextBGM()
    {
        // The modulo wraps to the first clip; with 3 clips, index 2 becomes (2+1)%3 = 0.
        currentBGMIndex = (currentBGMIndex + 1) % bgmClips.Length;
        PlayCurrentBGM();
    }

    private void PlayCurrentBGM()
    {
        if (bgmClips[currentBGMIndex] == null)
        {
            Debug.LogError($"bgmClips[{currentBGMIndex}]가 null입니다.");
            return;
        }

        Debug.Log($"전환: {currentBGMIndex}번 - {bgmClips[currentBGMIndex].name}");

        // Stopping before swapping the clip makes the new track start from its beginning.
        bgmSource.Stop();
        bgmSource.clip = bgmClips[currentBGMIndex];
        bgmSource.Play();
    }
}
