/*
 * Compares a target video with a selected one and records the sale. InputVideoData copies both
 * videos' fields, Result turns them into match flags, and ScoreData turns the flags into a price
 * and a reputation value. ScoreData then appends both to the POS lists, adds them to the running
 * totals and redraws the POS display.
 */
using UnityEngine;

public class PosEditor : PosManager
{
    /// <summary>
    /// Match flags: 0 is same name, 1 to 4 are the four genre and language combinations, and 5 is a
    /// rating mismatch.
    /// </summary>
    private bool[] isScore = new bool[6];
    private string dvdName;
    private CustomerVideoType genre;
    private bool language;
    private bool rating;
    private int rentPrice;

    private string targetName;
    private string targetGenre;
    private bool targetLanguage;

    private string selectName;
    private string selectGenre;
    private bool selectLanguage;

    private bool targetRating;
    private bool selectRating;

    public bool smile;

    public bool isMatchAge;


    public void InputVideoData(VideoData targetData, VideoData selectedData)
    {   
        this.dvdName = targetData.videoName;
        this.genre = targetData.genre;
        this.rating = targetData.rating;
        this.language = targetData.language;
        this.rentPrice = targetData.rentPrice;

        targetName = dvdName;
        targetGenre = genre.ToString();
        targetLanguage = language;
        targetRating = rating;
        
        
        
        selectName = selectedData.videoName;
        selectGenre = selectedData.genre.ToString();
        selectLanguage = selectedData.language;
        selectRating = selectedData.rating;

        Result();
    }

    private void Result()
    {
        for(int i = 0; i < isScore.Length; i++ )
        {
            isScore[i] = false;
        }      


        if (targetName == selectName)
        {
            isScore[0] = true;
        }
        // Exactly one of the four genre and language checks is true for any pair, so one
        // reputation entry is always appended below.
        if (targetGenre == selectGenre && targetLanguage == selectLanguage)
        {
            isScore[1] = true;
        }
        if (targetGenre == selectGenre && targetLanguage != selectLanguage)
        {
            isScore[2] = true;
        }
        if (targetGenre != selectGenre && targetLanguage == selectLanguage)
        {
            isScore[3] = true;
        }
        if (targetGenre != selectGenre && targetLanguage != selectLanguage)
        {
            isScore[4] = true;
        }
        if (targetRating != selectRating)
        {
            isScore[5] = true;
            Debug.Log("웃지마");
        }

        if(targetRating == selectRating)
        {
            Debug.Log("연령 통과 웃어");
            smile = true;
        }


        ScoreData();
    }

    public void ScoreData()
    {
        posDataSO.dvdName.Add(selectName);
                      
        int finPrice = rentPrice;
        
        // Integer division truncates toward zero. Rent 3 with reputation 25 gives 3 + 2 = 5, and
        // with reputation -45 gives 3 - 4 = -1, which is clamped to 0.
        int bonusPrice = posDataSO.hasScore / 10;

        finPrice = finPrice + bonusPrice;
        if (finPrice < 0)
        {
            finPrice = 0;
        }

        posDataSO.money.Add(finPrice);
        posDataSO.hasMoney = posDataSO.hasMoney + finPrice;



        if (isScore[0])
        {
            posDataSO.score.Add(5);
        }
        else if(isScore[1])
        {
            posDataSO.score.Add(4);
        }
        else if (isScore[2])
        {
            posDataSO.score.Add(3);
        }
        else if (isScore[3])
        {
            posDataSO.score.Add(3);
        }
        else if (isScore[4])
        {
            posDataSO.score.Add(2);
        }

        if (isScore[5])
        {
            // A rating mismatch takes 6 from the entry just added, so a genre and language match
            // worth 4 becomes -2.
            posDataSO.score[posDataSO.score.Count - 1] = posDataSO.score[posDataSO.score.Count - 1] - 6;
        }


        // Reads the new entry through count. Count equals its index only because PosManager clears
        // the lists and zeroes count together at scene start.
        posDataSO.hasScore = posDataSO.hasScore + posDataSO.score[posDataSO.count];

        



        posDataSO.count++;

        posInterface.DataOnOut();
    }
}
