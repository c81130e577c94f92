/*
 * Sets a daily purchase allowance at Start from the score grade and spends it in TryBuyVideo. Once
 * it reaches zero, each further attempt fails and triggers the limit warning in VideoBtn.
 */
using UnityEngine;

public class VideoLimit : MonoBehaviour
{
    public int videoBuyCount;

    public Score score;

    public VideoBtn videoBtn;
    // Start is called before the first frame update
    void Start()
    {
        SetVideoBuyLimit();
    }
    void SetVideoBuyLimit()
    {
        string scoreOutType = score.ScoreABC();
        // Every case, including the default, sets 3.
        switch (scoreOutType)
        {
            case "A":
                videoBuyCount = 3;
                break;
            case "B":
                videoBuyCount = 3;
                break;
            case "C":
                videoBuyCount = 3;
                break;
            default:
                videoBuyCount = 3;
                break;
        }
        Debug.Log(string.Format("오늘의 평판: {0}, 구매 가능 횟수: {1}", scoreOutType, videoBuyCount));
    }

    public bool TryBuyVideo()
    {
        // The count never goes below 0; at 0 the call returns false without decrementing.
        if (videoBuyCount > 0)
        {
            videoBuyCount--;
            return true;
        }
        videoBtn.LimitFinish();
        Debug.Log("구매 제한 횟수를 초과했습니다.");
        return false;
    }
}
