/*
 * Holds the DVD detail panel with its image, text and buy button, which VideoStockPrint fills and
 * clears, plus score and interior lists.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    public Image dvdImg;
    public TextMeshProUGUI dvdText;
    public GameObject dvdPannel;
    public GameObject buyVideoBtn;
    public Score score;
    public ShopDataSO shopDataSO;
    public List<RadioSO> radioList = new List<RadioSO>();
    public List<PosterSO> posterList = new List<PosterSO>();
}
