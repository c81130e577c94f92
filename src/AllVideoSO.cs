/*
 * Asset holding the full VideoData catalogue that the stock scripts filter by ownership.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "AllVideoSO", menuName = "Video Store/AllVideo")]
public class AllVideoSO : ScriptableObject
{
    public List<VideoData> allVideo = new List<VideoData>();
}
