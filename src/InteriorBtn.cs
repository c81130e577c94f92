/*
 * Drives the interior shop window: it opens and closes the window, switches between the radio and
 * poster tabs, fills each tab's button images from the shop manager's lists and shows the price of
 * the pressed item. The pressed button's GameObject name identifies the selection. InteriorSelect
 * stores it in buttonName and then has InteriorCheck update the preview and the buy button.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InteriorBtn : MonoBehaviour
{
    public GameObject interiorWindow;
    public GameObject radioBtns;
    public GameObject posterBtns;
    public GameObject applyBtn;

    public List<Image> radioBtnImg = new List<Image>();
    public List<Image> posterBtnImg = new List<Image>();

    public string buttonName;
    public TextMeshProUGUI interiorPrice;


    public ShopManager shopManager;
    public InteriorCheck interiorCheck;
    public WindowsLayerManager windowsLayerManager;

    public void ShowInteriorWindow() {
        if (!interiorWindow.activeSelf)
        {
            // The window is brought to the front before it is shown.
            windowsLayerManager.BringToFront("interior");
            interiorWindow.SetActive(true);
        }
        else {
            // Closing also hides both tab groups and the apply button, so reopening starts with no
            // tab chosen.
            interiorWindow.SetActive(false);
            radioBtns.SetActive(false);
            posterBtns.SetActive(false);
            applyBtn.SetActive(false);
        }
    }

    
    public void RadioTab()
    {
        radioBtns.SetActive(true);
        posterBtns.SetActive(false);
        // The apply button is hidden on every tab switch and is shown again only by BtnShow.
        applyBtn.SetActive(false);
        UpdateInteriorPrice();        
    }
    public void PosterTab()
    {
        radioBtns.SetActive(false);
        posterBtns.SetActive(true);
        applyBtn.SetActive(false);
        UpdateInteriorPrice();        
    }

    public void UpdateInteriorPrice()
    {
        // Buttons and shop list entries are paired by index, so each shop list must hold at least
        // as many entries as there are button images.
        for(int i = 0; i < radioBtnImg.Count; i++)
        {
            radioBtnImg[i].sprite = shopManager.radioList[i].radioImg;

            if (shopManager.radioList[i].hasThis)
            {
                interiorPrice.text = "";
            }
            else
            {
                interiorPrice.text = shopManager.radioList[i].radioPrice.ToString();
            }
        }
        for (int i = 0; i < posterBtnImg.Count; i++)
        {
            posterBtnImg[i].sprite = shopManager.posterList[i].posterImg;


            if (shopManager.posterList[i].hasThis)
            {
                interiorPrice.text = "";
            }
            else
            {
                interiorPrice.text = shopManager.posterList[i].posterPrice.ToString();
            }
        }
    }


    public void InteriorSelect()
    {
        // The pressed UI object's name is the lookup key and must equal a radioName or posterName
        // to match anything.
        GameObject selectedbtn = EventSystem.current.currentSelectedGameObject;
        buttonName = selectedbtn.name;
        ShowSelectedInteriorPrice();
        interiorCheck.MatchRadioName();
        interiorCheck.MatchPosterName();
    }

    public void ShowSelectedInteriorPrice()
    {
        // Radios are searched before posters and the first match returns. An owned item shows an
        // empty price, and a radio wins over a poster with the same name.
        foreach(RadioSO x in shopManager.radioList)
        {
            if(x.radioName == buttonName)
            {
                if (x.hasThis)
                {
                    interiorPrice.text = "";
                    return;
                }
                else
                {
                    interiorPrice.text = x.radioPrice.ToString();
                    return;
                }

            }
        }

        foreach (PosterSO x in shopManager.posterList)
        {
            if (x.posterName == buttonName)
            {
                if (x.hasThis)
                {
                    interiorPrice.text = "";
                    return;
                }
                else
                {
                    interiorPrice.text = x.posterPrice.ToString();
                    return;
                }
            }
        }
    }

    public void BtnShow()
    {
        applyBtn.SetActive(true);
    }
}
