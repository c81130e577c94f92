/*
 * Asset storing the radio and poster sprites currently applied to the shop.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ShopDataSO", menuName = "Shop/ShopData")]
public class ShopDataSO : ScriptableObject
{
    public Sprite radio;
    public Sprite poster;
}
