/*
 * Builds the end-of-day sales receipt across three labels from the POS data lists and totals: a
 * header, item names on the left, and prices with reputation on the right. ShowScore sums today's
 * prices and reputation, writes one row per sale plus a TODAY row and a TOTAL row, and starts the
 * curtain effect. Three and a half seconds later, result reveals one of three grade images chosen
 * by ScoreABC.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    [Header("Typing Effect Settings")]
    public float typingSpeed = 0.05f;

    [Space(40)]
    public TextMeshProUGUI PosTextH;
    public TextMeshProUGUI PosTextL;
    public TextMeshProUGUI PosTextR;

    private Coroutine typingCoroutine;
    private GameManager gameManager;


    public TextMeshProUGUI MoneyNScore;

    public PosDataSO posDataSO;

    public Button calculateBtn;

    public MaskCurtainEffect maskCurtainEffect;

    public Image scoreA;
    public Image scoreB;
    public Image scoreC;



    void Start()
    {
        gameManager = FindAnyObjectByType<GameManager>();
    }


    public void ShowScore()
    {
        PosTextH.text = "";
        PosTextL.text = "";
        PosTextR.text = "";
        calculateBtn.gameObject.SetActive(false);

        int money = 0;
        int score = 0;

        foreach (int x in posDataSO.money)
        {
            money = money + x;
        }
        foreach (int x in posDataSO.score)
        {
            score = score + x;
        }

        

        // The header date is 20 plus the day counter, so day 1 prints JULY 21th.
        int date = 20 + posDataSO.today;


        string line = "--------------------------------\n";




        PosTextH.text = "<size=30><font-weight=900>SALES RECORD</font-weight></size>\n\n" +
            "<size=24><font-weight=900>JULY " + date.ToString() + "th\n\n" + "</font-weight></size>" + "<size=24>" + line + "</size=24>" +
            "<font-weight=900>ITEM" +
            "                            PRICE  REPUTATION" + "\n" + "<size=24>" + line + "</size=24>" +
            "\n\n\n\n\n\n\n" + "<size=24>"+ line +"</size=24>"+ "\n\n\n\n\n" +"<size=24>"+ line +"</size=24></font-weight>";


        // Each row reads score[i] and money[i] alongside dvdName[i], so the three lists must grow
        // together. Non-negative reputations get a leading plus sign.
        for (int i = 0; i < posDataSO.dvdName.Count ; i++)
        {
            if (posDataSO.score[i] < 0)
            {
                PosTextL.text = PosTextL.text + posDataSO.dvdName[i] + "\n\n";
                PosTextR.text = PosTextR.text + "$" + posDataSO.money[i].ToString() + "          " + posDataSO.score[i].ToString() + "\n\n";
            }
            else
            {
                PosTextL.text = PosTextL.text + posDataSO.dvdName[i] + "\n\n";
                PosTextR.text = PosTextR.text + "$" + posDataSO.money[i].ToString() + "          +" + posDataSO.score[i].ToString() + "\n\n";
            }
        }


        PosTextL.text = PosTextL.text +
            "\n\n\n" + "TODAY:" + "\n\n" +
            "TOTAL:";


        
        // Padding depends on the width of today's reputation: 10 spaces for two-digit positives
        // and single-digit negatives, 9 for two-digit negatives, and 11 for 0 to 9. No plus sign
        // is added on this row.
        if (score > 9)
        {
            PosTextR.text = PosTextR.text + "<font-weight=900>\n\n"+ "\n" +  "$" + money.ToString() + "          " + score.ToString() + "\n\n" + "</font-weight>";
        }
        else if(score < 0 && score >= -9)
            {
            PosTextR.text = PosTextR.text + "<font-weight=900>\n\n" + "\n" + "$" + money.ToString() + "          " + score.ToString() + "\n\n" + "</font-weight>";    
        }
        else if(score < -9)
        {
            PosTextR.text = PosTextR.text + "<font-weight=900>\n\n" + "\n" + "$" + money.ToString() + "         " + score.ToString() + "\n\n" + "</font-weight>";
        }
        else
        {
            PosTextR.text = PosTextR.text + "<font-weight=900>\n\n" + "\n" + "$" + money.ToString() + "           " + score.ToString() + "\n\n" + "</font-weight>";
        }
        



        // The TOTAL row uses the running reputation with a plus sign for zero and above. The
        // padding shrinks as the number widens, for example 8 spaces before +100.
        if (posDataSO.hasScore > 9 && posDataSO.hasScore <= 99)
        {
            PosTextR.text = PosTextR.text + "$" + posDataSO.hasMoney.ToString() + "         +" + posDataSO.hasScore.ToString();
        }
        else if(posDataSO.hasScore < 0 && posDataSO.hasScore >= -9)
            {
            PosTextR.text = PosTextR.text + "$" + posDataSO.hasMoney.ToString() + "          " + posDataSO.hasScore.ToString();    
        }
        else if (posDataSO.hasScore > 99)
        {
            PosTextR.text = PosTextR.text + "$" + posDataSO.hasMoney.ToString() + "        +" + posDataSO.hasScore.ToString();
        }
        else if(posDataSO.hasScore < -9)
        {
            PosTextR.text = PosTextR.text + "$" + posDataSO.hasMoney.ToString() + "         " + posDataSO.hasScore.ToString();
        }
        else
        {
            PosTextR.text = PosTextR.text + "$" + posDataSO.hasMoney.ToString() + "          +" + posDataSO.hasScore.ToString();
        }



        maskCurtainEffect.OnButtonClick();

        // The grade appears 3.5 seconds after the curtain effect starts.
        StartCoroutine(DelayedResult(3.5f));
    }

    IEnumerator DelayedResult(float delay)
    {
        yield return new WaitForSeconds(delay);
        result();
    }



    public void result()
    {
        string grade = ScoreABC();

        

        // Exactly one grade image is activated, and the others are left as they were.
        if (grade == "A")
        {
            scoreA.gameObject.SetActive(true);
        }
        else if (grade == "B")
        {
            scoreB.gameObject.SetActive(true);
        }
        else
        {
            scoreC.gameObject.SetActive(true);
        }
    }



    public string ScoreABC()
    {
        int score = 0;

        foreach(int x in posDataSO.score)
        {
            score = score + x;
        }


        string grade = "C";
        // A summed reputation of 10 or more gives A, 5 to 9 gives B, and anything lower gives C.
        // Scores of 5, -2 and 4 sum to 7, which gives B.
        if(score >= 10)
        {
            grade = "A";
        }
        else if(score >= 5 && score < 10)
        {
            grade = "B";
        }

        return grade;
    }
}
