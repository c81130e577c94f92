/*
 * Asset describing one radio with a name, image, price and owned flag.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RadioSO", menuName = "Interior/Radio")]
public class RadioSO : ScriptableObject
{
    public string radioName;
    public Sprite radioImg;
    public int radioPrice;
    public bool hasThis = false;
}
