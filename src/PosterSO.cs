/*
 * Asset describing one priced poster; hasThis marks ownership and starts false.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PosterSO", menuName = "Interior/Poster")]
public class PosterSO : ScriptableObject
{
    public string posterName;
    public Sprite posterImg;
    public int posterPrice;
    public bool hasThis = false;
}
