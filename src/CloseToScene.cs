/*
 * Advances the day counter in the POS data asset and loads the next day's opening scene, or, once
 * the day passes the game's final day, tallies the genres of the videos on stock and loads an
 * ending scene. Ending has to run before GetGenreEnding, because the winning index, or -1 on a
 * tie, is picked from the counts Ending fills.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CloseToScene : MonoBehaviour
{
    public PosDataSO posDataSO;
    public VideoStock videoStock;

    /// <summary>
    /// Per-genre tallies indexed 0 to 5 in the order of the switch in Ending, so the array needs at
    /// least six entries.
    /// </summary>
    [SerializeField] private int[] genreCount;

    public void ToOpen()
    {
        // With no GameManager the day is not advanced and no scene is loaded.
        if (GameManager.Instance == null)
        {
            return;
        }

        posDataSO.today++;

        // The day is incremented before this check, so with finalDay 7 a press on day 7 makes
        // today 8 and starts the ending.
        if(posDataSO.today > GameManager.Instance.finalDay)
        {            
            Ending();
            StartEnding(GetGenreEnding());
        }
        else
        {
            SceneManager.LoadScene("OpenTime");
        }
    }

    void Ending()
    {
        // Counts are cleared first, so only the current stock is tallied.
        for (int i = 0; i < genreCount.Length; i++) {
            genreCount[i] = 0;
        }

        List<VideoData> videoDatas = videoStock.SortOnStock();
        foreach (VideoData videoData in videoDatas)
        {
            switch (videoData.genre)
            {
                case CustomerVideoType.Action: genreCount[0]++; break;
                case CustomerVideoType.Animation: genreCount[1]++; break;
                case CustomerVideoType.Comedy: genreCount[2]++; break;
                case CustomerVideoType.Horror: genreCount[3]++; break;
                case CustomerVideoType.Romance: genreCount[4]++; break;
                case CustomerVideoType.SF: genreCount[5]++; break;
            }
        }
    }

    int GetGenreEnding()
    {
        // Index 0 seeds the lead. A later equal count sets the draw flag and a strictly larger
        // count clears it. For 2,5,5,1,0,0 the result is -1; for 2,5,3,1,0,0 it is 1.
        int biggestNum = 0;
        int biggestCount = genreCount[0];
        bool draw = false;

        for (int i = 1; i < genreCount.Length; i++)
        {
            if (genreCount[i] > biggestCount)
            {
                biggestCount = genreCount[i];
                biggestNum = i;
                draw = false;

            }
            else if (genreCount[i] == biggestCount)
            {
                draw = true;
            }
        }

        if (!draw)
        {
            return biggestNum;
        }
        else { return -1; }

    }
    void StartEnding(int genre)
        {
        if(genre == -1) { 
            SceneManager.LoadScene("NormalEnding");
        }
        if (genre == 0)
        {
            SceneManager.LoadScene("NormalEnding");
        }
        if (genre == 1)
        {
                SceneManager.LoadScene("NormalEnding");
        }
        if (genre == 2)
        {
                SceneManager.LoadScene("NormalEnding");
        }
        if (genre == 3)
        {
                SceneManager.LoadScene("NormalEnding");
        }
        if (genre == 4)
        {
                SceneManager.LoadScene("NormalEnding");
        }
        if (genre == 5)
        {
                SceneManager.LoadScene("NormalEnding");
        }
    }
}
