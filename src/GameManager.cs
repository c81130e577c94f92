/*
 * Keeps one game manager that persists across scene loads and routes the start and end of each
 * day. StartDay finds a CustomerManager if none is assigned and starts its day. EndDay loads the
 * ending scene or the opening scene, depending on currentDay compared with finalDay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour
{

    public static GameManager Instance { get; private set; }
    public CustomerManager customerManager;

    public int currentDay = 1;
    public int finalDay = 7;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        StartDay(); // 게임 시작 시 1일차
    }

    public void StartDay()
    {
        if (customerManager == null)
        {
            customerManager = FindObjectOfType<CustomerManager>();
        }

        customerManager.StartDay();
    }
    
    public void EndDay()
    {
        // The ending is chosen only when currentDay is strictly greater than finalDay, for example
        // day 8 with finalDay 7.
        if (currentDay > finalDay)
        {
            SceneManager.LoadScene("Ending");            
        }
        else
        {
            SceneManager.LoadScene("OpenTime");
            Debug.Log("장사 종료");
        }
    }
}
