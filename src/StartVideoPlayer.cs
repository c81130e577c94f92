/*
 * Plays the intro video once and loads the Title scene when the player reports reaching the clip's
 * end point.
 */
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

public class StartVideoPlayer : MonoBehaviour
{
    public VideoPlayer videoPlayer;

    void Start()
    {
        // 영상 재생 종료 이벤트 등록
        videoPlayer.loopPointReached += OnVideoFinished;
        // The handler is registered before Play, so the end event cannot occur before anything is
        // listening.
        videoPlayer.Play();
    }

    void OnVideoFinished(VideoPlayer vp)
    {
        Debug.Log("영상 재생 완료");
        SceneManager.LoadScene("Title"); // 메인 씬으로 전환
    }
}
