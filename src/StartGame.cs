/*
 * When the active scene is named Title, resets ShopDataSO to the first two interior sprites
 * (radio, then poster), so the list needs at least two entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    public List<Sprite> interiorSprite = new List<Sprite>();
    public ShopDataSO shopDataSO;

    void Start()
    {
        if (SceneManager.GetActiveScene().name == "Title")
        {
            shopDataSO.radio = interiorSprite[0];
            shopDataSO.poster = interiorSprite[1];
        }
    }
}
