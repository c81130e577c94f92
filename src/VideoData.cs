/*
 * Asset describing one video: its English and Korean names and loglines, genre, rating and
 * language flags, rent and buy prices, a cover image and a hasVideo flag. Customer matching
 * compares the English-side genre, rating and language, and the Korean fields feed the info
 * display.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewVideoData", menuName = "Video Store/Video Data")]
public class VideoData : ScriptableObject
{
    public string videoName;
    public CustomerVideoType genre;
    
    public string logLine;
    [Header("true = 청블 False는 전체")]
    public bool rating;
    [Header("true = 외국어 False는 영어")]
    public bool language;
    public int rentPrice;
    public int buyPrice;

    public Sprite DVDImg;
    
    [Header("한국어 설명")]
    public string VideoNameKR;
    
    public string logLineKR;
    public CustomerVideoTypeKR genreKR;
    [Header("true = 청블 False는 전체")]
    public bool ratingKR;
    [Header("true = 영어 False는 외국어")]
    public bool languageKR;
    [Header("보유중인지 체크")]
    public bool hasVideo;
}
