/*
 * Tracks money earned. AddEarnings adds to the current day's total, and FinalizeDay moves that
 * amount into the running total and zeroes the day. ToCloseTime copies both values into static
 * fields so they can be read without an instance. The first instance persists across scene loads,
 * and any later one destroys itself.
 */
using UnityEngine;


public class RevenueManager : MonoBehaviour
{
    public static RevenueManager Instance { get; private set; }
    private int[] getMoney = new int[5];
    public int dailyEarnings = 0;
    public int totalEarnings = 0;

    [Header("Static Variable")]
    public static int dailyMoney = 0;
    public static int totalMoney = 0;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Debug.LogWarning("Duplicate RevenueManager detected. Destroying " + gameObject.name);
            Destroy(gameObject);
        }
    }

    public void AddEarnings(int amount)
    {
        dailyEarnings += amount;
        Debug.Log($" 수익 +{amount}원 → 현재: {dailyEarnings}원");
    }

    public void FinalizeDay()
    {
        // Adding before zeroing matters: zeroing first would drop the day's money from the total.
        totalEarnings += dailyEarnings;

        dailyEarnings = 0;
    }

    public static void ToCloseTime()
    {
        RevenueManager rm = FindObjectOfType<RevenueManager>();
        dailyMoney = rm.dailyEarnings;
        totalMoney = rm.totalEarnings;
    }
}
