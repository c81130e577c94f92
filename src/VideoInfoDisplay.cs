/*
 * Writes a video's Korean name, logline, and a genre / rating / language summary into three text
 * fields. A null video logs a warning and leaves the fields unchanged.
 */
using UnityEngine;
using TMPro;

public class VideoInfoDisplay : MonoBehaviour
{
    [Header("비디오 정보 출력 UI")]
    public TMP_Text videoNameText;
    public TMP_Text logLineText;
    public TMP_Text ratingText;

    public void ShowVideoInfo(VideoData video)
    {
        if (video == null)
        {
            Debug.LogWarning("비디오 정보가 없습니다.");
            return;
        }

        videoNameText.text = video.VideoNameKR ?? "";
        logLineText.text = video.logLineKR;
        ratingText.text = $"{video.genreKR} / {(video.ratingKR ? "성인" : "전체")} / {(video.languageKR ? "영어" : "외국어")}";
    }
}
