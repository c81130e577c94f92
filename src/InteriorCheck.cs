/*
 * Keeps the interior item currently chosen in the shop, previews its sprite, labels the buy button
 * and handles buying or applying it. InteriorBtn sets buttonName and calls MatchRadioName and
 * MatchPosterName. Whichever one finds the name records the item's sprite, price and asset and
 * clears the other kind, so a radio and a poster are never pending together. BuyApply then either
 * spends money and marks the item owned or, for an owned item, writes its sprite into the shop
 * data asset.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InteriorCheck : MonoBehaviour
{
    public ShopManager shopManager;
    public InteriorBtn interiorBtn;
    public ShopDataSO shopDataSO;
    public PosDataSO posDataSO;
    public Score score;

    public TextMeshProUGUI buyBtnText;

    private Sprite img;
    private int price;

    [SerializeField]    private RadioSO radio;
    [SerializeField]    private PosterSO poster;

    [Header("프리뷰 이미지")]
    public Image preRadio;
    public Image prePoster;

    public InteriorStock interiorStock;

    void Start()
    {
        // The previews start from the sprites already applied in the shop data asset.
        preRadio.sprite = shopDataSO.radio;
        prePoster.sprite = shopDataSO.poster;
    }

    public void MatchRadioName()
    {
        for(int i = 0; i < shopManager.radioList.Count; i++)
        {
            if(shopManager.radioList[i].radioName == interiorBtn.buttonName)
            {
                // Renames this GameObject to the item's name, which BtnState compares against the
                // names of stocked assets.
                this.name = shopManager.radioList[i].radioName;
                img = shopManager.radioList[i].radioImg;
                price = shopManager.radioList[i].radioPrice;
                radio = shopManager.radioList[i];
                poster = null;
                InteriorPreview(img);
                BtnState(shopManager.radioList[i].radioName);
            }
        }
    }

    public void MatchPosterName()
    {
        for (int i = 0; i < shopManager.posterList.Count; i++)
        {
            if (shopManager.posterList[i].posterName == interiorBtn.buttonName)
            {
                this.name = shopManager.posterList[i].posterName;
                img = shopManager.posterList[i].posterImg;
                price = shopManager.posterList[i].posterPrice;
                radio = null;
                poster = shopManager.posterList[i];
                InteriorPreview(img);
                BtnState(shopManager.posterList[i].posterName);
            }
        }
    }

    public void InteriorPreview(Sprite img)
    {        
        // Only the preview slot of the pending kind changes, and the other preview is left as it
        // was.
        if(radio != null)
        {
            preRadio.sprite = img;            
        }

        if(poster != null)
        {
            prePoster.sprite = img;
        }
    }
    
    public void BtnState(string thisname)
    {
        if (radio != null)
        {
            bool shouldSetToApply = true;

            // The label depends only on whether the stock list holds an asset with the matched
            // name; the thisname argument plays no part.
            foreach (RadioSO x in interiorStock.SortOnRadioStock())
            {
                if (x.name == this.name)
                {
                    shouldSetToApply = false;
                    break;
                }
            }

            buyBtnText.text = shouldSetToApply ? "Apply" : "Buy";
        }

        if (poster != null)
        {
            bool shouldSetToApply = true;

            foreach (PosterSO x in interiorStock.SortOnPosterStock())
            {
                if (x.name == this.name)
                {
                    shouldSetToApply = false;
                    break;
                }
            }

            buyBtnText.text = shouldSetToApply ? "Apply" : "Buy";
        }
    }

    public void BuyApply()
    {
        // Ownership decides the path. An unowned item with price 50 and hasMoney 80 is bought,
        // leaving 30; with hasMoney 30 nothing changes. Buying does not apply the item, so a
        // second press applies it without cost.
        bool isRadio = radio != null && radio.hasThis;
        bool isPoster = poster != null && poster.hasThis;
        bool hadBought = isRadio || isPoster;

        // hasThis == false 일 때만 차감 및 호출
        if (!hadBought && posDataSO.hasMoney >= price)
        {
            posDataSO.hasMoney -= price;
            score.ShowScore();
            AddBuy(false); // 구매 플래그 설정
        }
        else if (hadBought)
        {
            AddBuy(true); // 이미 구매했으면 단순 적용만
        }

        // Both refreshes run on every path, so the price text reflects the new ownership.
        interiorBtn.UpdateInteriorPrice();
        interiorBtn.ShowSelectedInteriorPrice();
    }

    public void AddBuy(bool hadBought)
    {
        if (hadBought)
        {
            if (radio != null) { shopDataSO.radio = img; return; }
            if (poster != null) { shopDataSO.poster = img; return; }
        }
        else
        {
            if (radio != null)
            {
                radio.hasThis = true;
                BtnState(radio.radioName); // 상태 갱신
                return;
            }

            if (poster != null)
            {
                poster.hasThis = true;
                BtnState(poster.posterName); // 상태 갱신
                return;
            }
        }
    }
}
