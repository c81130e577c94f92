using System;
using System.Collections.Generic;
using UnityEngine;

public class VideoStockList : MonoBehaviour
{

    public AllVideoSO allVideoSO;


    public List<VideoData> videoStock = new List<VideoData>();

    private System.Random rng;
    private void Awake()
    {
        // Seeded in Awake so it exists before Start draws from it.
        rng = new System.Random(DateTime.Now.Ticks.GetHashCode());
    }

    void Start()
    {
        StockUnownedVideos();

    }

    void StockUnownedVideos()
    {
        List<VideoData> notAvailableVideoStock = new List<VideoData>();


        foreach (VideoData video in allVideoSO.allVideo)
        {
            if (video.hasVideo == false)
            {
                notAvailableVideoStock.Add(video);
            }
        }
        ShopOnVideo(notAvailableVideoStock);
    }

    void ShopOnVideo(List<VideoData> videos)
    {
        // Example: 5 unowned videos give 3 picks; 2 unowned give both.
        int targetCount = Math.Min(3, videos.Count); //3이나 videos 중 적은 값을 출력

        // Counts items already in videoStock; removing each pick prevents duplicates, and the
        // Count check stops on an emptied list.
        while (videoStock.Count < targetCount && videos.Count > 0) //리스트 3개가 안 들어간 경우
        {
            int randomIndex = rng.Next(videos.Count);   //videos에 남은 수 중 랜덤출력
            // Logs the position within the shrinking list, not the asset order.
            Debug.Log((randomIndex + 1).ToString() + "번째 비디오 이름: " + videos[randomIndex].name);
            videoStock.Add(videos[randomIndex]);    //이미지 하나를 VIDEO list에 넣기
            videos.RemoveAt(randomIndex);   //이미지 하나를 allvideos list에서 넣어지지 않도록 주기
        }
    }
}
