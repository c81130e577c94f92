/*
 * On Start, copies the radio and poster sprites from ShopDataSO onto two scene images.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopOpening : MonoBehaviour
{

    public Image radio;
    public Image poster;
    public ShopDataSO shopDataSO;

    private void Start()
    {
        ApplyInterior(shopDataSO.radio, shopDataSO.poster);
    }

    void ApplyInterior(Sprite r, Sprite p)
    {
        radio.sprite = r;
        poster.sprite = p;
    }
}
