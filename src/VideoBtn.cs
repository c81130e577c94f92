/*
 * Each public method performs one action in the video shop: toggling it, filling the detail panel
 * for one of three stock slots, buying, or switching between video and music stock buttons. The
 * slot methods draw through VideoStockPrint, set the index and ribbon through SoldOutVideo, and
 * show an empty-stock message. Three warning images flash with the same coroutine pattern: tint,
 * show, turn white, hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class VideoBtn : MonoBehaviour
{
    public VideoStockPrint videoStockPrint;
    public VideoStockList videoStockList;
    public SoldOutVideo soldOutVideo;
    public TextMeshProUGUI nonVideo;
    public Image endBuy;
    public Image memoLock;
    public Image FilterLock;

    public Button videoType;
    public Button musicType;
    public List<Button> videoStock = new List<Button>();
    public List<Button> musicStock = new List<Button>();
    public GameObject videoInfoUI;

    public GameObject musicBox;
    public AudioSource musicBoxAS;

    public List<AudioClip> musicSource = new List<AudioClip>();

    public WindowsLayerManager windowsLayerManager;

    private Color originalColor;


    void Start()
    {
        // Replaces any inspector-assigned AudioSource with the one on this GameObject.
        musicBoxAS = GetComponent<AudioSource>();
    }

    //모든 데이터 초기화
    public void ClearVideoShop()
    {
        // Toggles the shop window and clears the detail panel, then runs the empty-stock check and
        // hides both stock button sets.
        videoStockPrint.ClearVideoShop();

        SoldoutVideoList();
        ClearVideoMusicShop();

    }
    public void ClearVideoMusicShop()
    {
        foreach (Button button in videoStock)
        {
            button.gameObject.SetActive(false);
        }

        foreach (Button button in musicStock)
        {
            button.gameObject.SetActive(false);
        }

    }

    public void SoldoutVideoList() //매진 UI
    {
        // With no stocked videos, the detail text box is disabled and the empty-stock message is
        // shown.
        if (videoStockList.videoStock.Count == 0)
        {
            videoStockPrint.videoTextBox.enabled = false;
            nonVideo.gameObject.SetActive(true);
        }
        else
        {
            nonVideo.gameObject.SetActive(false);
        }
    }
    public void AddStock1()
    {
        videoStockPrint.PrintVideoStockList(0); //사진과 텍스트를 뿌리는 역할
        // ISVideoStock must run before Ribbon, which reads the index it stores.
        soldOutVideo.ISVideoStock(0);
        soldOutVideo.Ribbon();
        SoldoutVideoList();
    }

    public void AddStock2()
    {
        SoldoutVideoList();
        // Slot 1 needs at least two entries in videoStock.
        videoStockPrint.PrintVideoStockList(1); //사진과 텍스트를 뿌리는 역할
        soldOutVideo.ISVideoStock(1);
        soldOutVideo.Ribbon();

        SoldoutVideoList();
    }

    public void AddStock3()
    {
        SoldoutVideoList();
        // Slot 2 needs at least three entries in videoStock.
        videoStockPrint.PrintVideoStockList(2); //사진과 텍스트를 뿌리는 역할
        soldOutVideo.ISVideoStock(2);

        soldOutVideo.Ribbon();
        SoldoutVideoList();
    }

    public void ClickBuyBtn()
    {
        // The money, ownership and daily-limit checks all happen inside SoldOutVideo.
        soldOutVideo.ClickBuyBtn(); //구매하기
    }

    public void LimitFinish()
    {
        originalColor = endBuy.color;
        Color newColor;
        // The warning appears light red, and HandleLimitUI turns it white before hiding it.
        if (ColorUtility.TryParseHtmlString("#FFDDDD", out newColor))
        {
            endBuy.color = newColor;
        }
        endBuy.gameObject.SetActive(true);
        // The coroutine stops if this GameObject is deactivated, which can leave the warning
        // showing.
        StartCoroutine(HandleLimitUI());
    }

    IEnumerator HandleLimitUI()
    {
        // Timeline: tinted for 0.2 s, then white for 0.4 s, then hidden, about 0.6 s in total.
        yield return new WaitForSeconds(0.2f);
        windowsLayerManager.BringToFront("EndBuy");
        Color newColor2;
        if (ColorUtility.TryParseHtmlString("#FFFFFF", out newColor2))
        {
            endBuy.color = newColor2;
        }
        yield return new WaitForSeconds(0.4f);
        endBuy.gameObject.SetActive(false);



    }

    public void LockingMemo()
    {
        originalColor = memoLock.color;
        Color newColor;
        if (ColorUtility.TryParseHtmlString("#FFDDDD", out newColor))
        {
            memoLock.color = newColor;
        }
        memoLock.gameObject.SetActive(true);
        StartCoroutine(HandleMemoUI());
    }

    IEnumerator HandleMemoUI()
    {

        // Same 0.2 s and 0.4 s timing as HandleLimitUI, without a layer change.
        yield return new WaitForSeconds(0.2f);
        Color newColor2;
        if (ColorUtility.TryParseHtmlString("#FFFFFF", out newColor2))
        {
            memoLock.color = newColor2;
        }
        yield return new WaitForSeconds(0.4f);
        memoLock.gameObject.SetActive(false);

    }

    public void LockingFilter()
    {
        originalColor = FilterLock.color;
        Color newColor;
        if (ColorUtility.TryParseHtmlString("#FFDDDD", out newColor))
        {
            FilterLock.color = newColor;
        }
        FilterLock.gameObject.SetActive(true);
        StartCoroutine(HandleFilterUI());
    }

    IEnumerator HandleFilterUI()
    {
        yield return new WaitForSeconds(0.2f);
        Color newColor2;
        if (ColorUtility.TryParseHtmlString("#FFFFFF", out newColor2))
        {
            FilterLock.color = newColor2;
        }
        yield return new WaitForSeconds(0.4f);
        FilterLock.gameObject.SetActive(false);
    }


    public void videoShopOpen()
    {
        // Shows the video stock buttons and hides the music ones; MusicShopOpen does the reverse.
        foreach (Button button in videoStock)
        {
            button.gameObject.SetActive(true);
        }
        foreach (Button button in musicStock)
        {
            button.gameObject.SetActive(false);
        }
    }
    public void MusicShopOpen()
    {
        foreach (Button button in musicStock)
        {
            button.gameObject.SetActive(true);
        }
        foreach (Button button in videoStock)
        {
            button.gameObject.SetActive(false);
            // Runs once per video button and resets the detail panel, so no video entry stays
            // visible in music mode.
            videoStockPrint.ClearVideoShopUI();
        }
    }


    public void MusicChoice()
    {
        foreach (AudioClip audioClip in musicSource)
        {

        }
    }

}
