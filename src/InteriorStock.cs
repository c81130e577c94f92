/*
 * Filters the radio and poster catalogues down to the items not yet owned (hasThis false) and
 * returns each result as a new list in catalogue order. Start calls both filters but discards the
 * results, so the lists only reach callers that invoke the methods themselves.
 */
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
        foreach (RadioSO radio in allRadioSO.allRadio)
        {
            if (radio.hasThis == false)
            {
                outRadioList.Add(radio);
            }
        }
        return outRadioList;
    }
    public List<PosterSO> SortOnPosterStock()
    {
        List<PosterSO> outPosterList = new List<PosterSO>();
        foreach (PosterSO poster in allPosterSO.allPoster)
        {
            if (poster.hasThis == false)
            {
                outPosterList.Add(poster);
            }
        }
        return outPosterList;
    }
}
