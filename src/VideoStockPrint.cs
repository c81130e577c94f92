/*
 * Renders one stocked video into the ShopManager detail panel: its image, a four-line text with
 * labels translated by TransVideoData, a dollar price and the buy button. ClearVideoShop toggles
 * the shop window and then wipes the panel with ClearVideoShopUI.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class VideoStockPrint : MonoBehaviour
{
    public ShopManager shopManager;
    public VideoStockList videoStockList;
    public TransVideoData transVideoData;
    public SoldOutVideo soldOutVideo;
    public List<Button> videoBtns = new List<Button>();
    public VideoBtn videoBtn;
    public GameObject videoShopWindow;
    public Image videoTextBox;
    public TextMeshProUGUI videoPriceText;

    public WindowsLayerManager windowsLayerManager;

    public void ClearVideoShop()
    {
        // Opening brings the window to the top first, while closing just deactivates it; the panel
        // is cleared either way.
        if (videoShopWindow.activeSelf == false)
        {
            windowsLayerManager.BringToFront("video");
            videoShopWindow.SetActive(true);
        }
        else
        {
            videoShopWindow.SetActive(false);
        }
        ClearVideoShopUI();
    }

    public void ClearVideoShopUI()
    {
        soldOutVideo.ribbon.gameObject.SetActive(false);
        videoTextBox.enabled = false;
        shopManager.dvdImg.enabled = false;
        // A null text blanks the label.
        shopManager.dvdText.text = null;
        shopManager.buyVideoBtn.SetActive(false);
        videoPriceText.text = null;

    }

    public int PrintVideoStockList(int stockNum)
    {
        shopManager.dvdPannel.SetActive(true);
        videoTextBox.enabled = true;

        // Runs after enabling the text box, so an empty stock disables it again and shows the
        // empty message.
        videoBtn.SoldoutVideoList();

        shopManager.dvdImg.enabled = true;
        shopManager.dvdImg.sprite = videoStockList.videoStock[stockNum].DVDImg;
        // Fields are separated by \r\n so each one sits on its own line.
        shopManager.dvdText.text = "Name: " +
        videoStockList.videoStock[stockNum].VideoNameKR + "\r\n" +
        "Genre: " + videoStockList.videoStock[stockNum].genreKR.ToString() + "\r\n" +
        "Rating: " + transVideoData.RatingKR(videoStockList.videoStock[stockNum].ratingKR) + "\r\n" +
        "Language: " + transVideoData.LanguageKR(videoStockList.videoStock[stockNum].languageKR);

        shopManager.buyVideoBtn.SetActive(true);
        videoPriceText.text = "$" + videoStockList.videoStock[stockNum].buyPrice.ToString();
        // Returns the same index it was given.
        return stockNum;
    }
}
