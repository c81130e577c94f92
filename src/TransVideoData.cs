/*
 * Maps a video's boolean language and rating flags to the Korean display labels used in the shop's
 * detail text.
 */
using UnityEngine;

public class TransVideoData : MonoBehaviour
{
    public string LanguageKR(bool isEnglish)
    {
        if (isEnglish == false)
        {
            return "외국어";
        }
        else
        {
            return "영어";
        }
    }

    public string RatingKR(bool isAdult)
    {
        if (isAdult == false)
        {
            return "전체";
        }
        else
        {
            return "성인";
        }
    }
}
