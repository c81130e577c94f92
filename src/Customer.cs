using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Customer : MonoBehaviour
{
    
    public VideoData targetVideoData; // 손님이 요청한 비디오 정보
    public string dialogueLine;       // 손님이 말할 대사

    public string customerName;        // 손님 이름

    // 비디오를 받아오면 실행하는 코드
    public void SetTargetVideo(VideoData video)
    {
        targetVideoData = video;
        // The line is rebuilt on every call, so it always describes the most recent video.
        GenerateDialogueFromVideo(video);
        
    }
    // 비디오의 종류를 분석해서 손님의 대사로 만드는 코드
    void GenerateDialogueFromVideo(VideoData video)
    {
        if (video == null)
        {
            // A null video gives a fallback line and leaves targetVideoData null.
            dialogueLine = " 요청 정보를 받지 못했습니다.";
            return;
        }
        // 손님 대사 만들기(비디오 장르 이해서 만들어 지는 코드)
        dialogueLine = $"\"{video.genre} 장르에, {video.rating} 등급, {video.language}로 된 영화를 찾고 있어요.\"";
    }
}
