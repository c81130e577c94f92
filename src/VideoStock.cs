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
        List<VideoData> availavleVideoStock = new List<VideoData>();

        foreach (VideoData videoStockList in allVideoSO.allVideo)
        {
            if (videoStockList.hasVideo == true)
            {
                availavleVideoStock.Add(videoStockList);
            }
        }
        return availavleVideoStock;
    }

    public List<VideoData> SortOutStock()
    {
        List<VideoData> notAvailavleVideoStock = new List<VideoData>();

        foreach (VideoData videoStockList in allVideoSO.allVideo)
        {
            if (videoStockList.hasVideo == false)
            {
                notAvailavleVideoStock.Add(videoStockList);
            }
        }
        return notAvailavleVideoStock;
    }
}
