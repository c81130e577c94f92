/*
 * Formats the POS display: the date, money, reputation and customers served out of three. Each
 * number is padded with spaces according to its digit count and sign so the values line up.
 */
using UnityEngine;
using TMPro;

public class PosInterface : PosManager
{
    public void DataOnOut()
    {
        int day = 20;
        int today = posDataSO.today;
        int hasMoney = posDataSO.hasMoney;
        int hasScore = posDataSO.hasScore;

        // The day of the month is 20 plus the day counter, so day 1 shows 07 / 21.
        string date = ("DATE     07 / " + (day + today).ToString() + " / 199X") + "\n";
        string money;
        string reputation;
        string count = "CUSTOMER          " + posDataSO.count.ToString() + " / 3";

        // Three-digit amounts get one fewer space and single digits one more.
        if (hasMoney < 10)
        {
            money = "MONEY                $" + hasMoney.ToString() + "\n";
        }
        else if(hasMoney > 99)
        {
            money = "MONEY              $" + hasMoney.ToString() + "\n";
        }
        else
        {
            money = "MONEY               $" + hasMoney.ToString() + "\n";
        }

        if (hasScore<-9) 
        {
            reputation = "REPUTATION          " + hasScore.ToString() + "\n";
        }
        else if(hasScore < 0 || hasScore >9)
        {
            reputation = "REPUTATION           " + hasScore.ToString() + "\n";
        }
        else
        {
            reputation = "REPUTATION            " + hasScore.ToString() + "\n";
        }

        posWindow.text = (date + money + reputation + count);
    }
}
