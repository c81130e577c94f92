/*
 * Base class for the POS components, holding the shared data asset and display references. At
 * scene start it zeroes money and reputation on day 1, clears the per-day lists and customer
 * count, then redraws the display.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PosManager : MonoBehaviour
{
    public PosDataSO posDataSO;
    public ShopDataSO shopDataSO;


    public TextMeshProUGUI posWindow;

    public PosInterface posInterface;


    private void Start()
    {      
        if(posDataSO.today == 1 )
        {
            posDataSO.hasMoney = 0;
            posDataSO.hasScore = 0;
        }            
        posDataSO.count = 0;
        posDataSO.dvdName.Clear();
        posDataSO.money.Clear();
        posDataSO.score.Clear();
        posDataSO.disScore.Clear();
        posInterface.DataOnOut();
    }


    public void Resetday()
    {
        posDataSO.today = 1;
    }

}
