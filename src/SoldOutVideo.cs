/*
 * Buys the selected shop video and switches its UI between a buy button with price and a sold
 * ribbon. ISVideoStock sets videoIndex, which ClickBuyBtn and Ribbon both read, so it must run
 * first. A purchase marks the VideoData owned, deducts its price from the POS money, refreshes the
 * score and updates the ribbon.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SoldOutVideo : MonoBehaviour
{

    int videoIndex = 0;

    public VideoStockList videoStockList;
    public Image ribbon;
    public Score score;
    public PosDataSO posDataSO;
    public VideoLimit videoLimit;

    public Button videoBuyBtn;
    public TextMeshProUGUI videoPriceText;

    public int ISVideoStock(int index)
    {
        // Only stores the index; the return value is always 0.
        videoIndex = index;

        return 0;
    }

    public void ClickBuyBtn()
    {
        if (videoStockList.videoStock[videoIndex].hasVideo == false && posDataSO.hasMoney >= videoStockList.videoStock[videoIndex].buyPrice)//구매 가능시
        {
            // Checked after ownership and money pass, because TryBuyVideo spends one of the day's
            // purchases when it succeeds.
            if (!videoLimit.TryBuyVideo())
            {
                return;
            }
            videoStockList.videoStock[videoIndex].hasVideo = true;
            int dvdPrice = videoStockList.videoStock[videoIndex].buyPrice;
            posDataSO.hasMoney = posDataSO.hasMoney - dvdPrice;

            score.ShowScore();
            Ribbon();
        }
    }

    public void Ribbon()
    {
        if (videoStockList.videoStock[videoIndex].hasVideo == false)
        {
            videoBuyBtn.gameObject.SetActive(true);
            videoPriceText.gameObject.SetActive(true);
            ribbon.gameObject.SetActive(false);
        }
        else
        {
            videoBuyBtn.gameObject.SetActive(false);
            videoPriceText.gameObject.SetActive(false);
            ribbon.gameObject.SetActive(true);
        }
    }

}
