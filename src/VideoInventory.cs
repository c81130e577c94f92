/*
 * Holds a public list of owned video assets.
 */
using UnityEngine;
using System.Collections.Generic;

public class VideoInventory : MonoBehaviour
{
    public List<VideoData> ownedVideos = new List<VideoData>();
}
