using UnityEngine;

public class TransVideoData : MonoBehaviour
{
    public string LanguageKR(bool aa)
    {
        if (aa == false)
        {
            return "외국어";
        }
        else
        {
            return "영어";
        }
    }

    public string RatingKR(bool aa)
    {
        if (aa == false)
        {
            return "전체";
        }
        else
        {
            return "성인";
        }
    }
}
