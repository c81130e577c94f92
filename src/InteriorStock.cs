using System.Collections.Generic;
using UnityEngine;


public class InteriorStock : MonoBehaviour
{
    public AllRadioSO allRadioSO;
    public AllPosterSO allPosterSO;
    void Start()
    {
        SortOnRadioStock();
        SortOnPosterStock();
    }

    public List<RadioSO> SortOnRadioStock()
    {
        List<RadioSO> outRadioList = new List<RadioSO>();
        foreach (RadioSO radioStockList in allRadioSO.allRadio)
        {
            if (radioStockList.hasThis == false)
            {
                outRadioList.Add(radioStockList);
            }
        }
        return outRadioList;
    }
    public List<PosterSO> SortOnPosterStock()
    {
        List<PosterSO> outPosterList = new List<PosterSO>();
        foreach (PosterSO posterStockList in allPosterSO.allPoster)
        {
            if (posterStockList.hasThis == false)
            {
                outPosterList.Add(posterStockList);
            }
        }
        return outPosterList;
    }
}
