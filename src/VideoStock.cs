/*
 * Splits the video catalogue by ownership. SortOnStock returns the owned entries (hasVideo true)
 * and SortOutStock the unowned ones, each as a new list in catalogue order. Start runs both but
 * discards the results.
 */
using System.Collections.Generic;
using UnityEngine;

public class VideoStock : MonoBehaviour
{

    public AllVideoSO allVideoSO;
    void Start()
    {
        SortOnStock();
        SortOutStock();
    }

    public List<VideoData> SortOnStock()
    {
        List<VideoData> availableVideoStock = new List<VideoData>();

        foreach (VideoData video in allVideoSO.allVideo)
        {
            if (video.hasVideo == true)
            {
                availableVideoStock.Add(video);
            }
        }
        return availableVideoStock;
    }

    public List<VideoData> SortOutStock()
    {
        List<VideoData> notAvailableVideoStock = new List<VideoData>();

        foreach (VideoData video in allVideoSO.allVideo)
        {
            if (video.hasVideo == false)
            {
                notAvailableVideoStock.Add(video);
            }
        }
        return notAvailableVideoStock;
    }
}
