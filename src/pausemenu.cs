/*
 * Pause menu. Escape or the pause button toggles between paused (time scale 0, panel shown) and
 * running (time scale 1, panel hidden). Other buttons log a settings message, quit the
 * application, or resume and load the opening scene. Start hides the panel and wires only the
 * buttons that are assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class pausemenu : MonoBehaviour
{
    [Header("일시정지 UI")]
    public GameObject pausePanel;

    [Header("버튼 연결")]
    public Button pauseButton;
    public Button continueButton;
    public Button settingsButton;
    public Button saveQuitButton;
    public Button OpenButtonMain;
    public Button OpenButtonSub;

    private bool isPaused = false;

    void Start()
    {
        if (pausePanel != null)
            pausePanel.SetActive(false);
        if (pauseButton != null)
            pauseButton.onClick.AddListener(TogglePause);
        if (continueButton != null)
            continueButton.onClick.AddListener(ResumeGame);
        if (settingsButton != null)
            settingsButton.onClick.AddListener(OpenSettings);
        if (saveQuitButton != null)
            saveQuitButton.onClick.AddListener(SaveAndQuit);
        if (OpenButtonMain != null)
            OpenButtonMain.onClick.AddListener(Opening);
        if (OpenButtonSub != null)
            OpenButtonSub.onClick.AddListener(Opening);
    }

    void Update()
    {
        // Update keeps running at time scale 0, so Escape can still unpause.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            TogglePause();
        }
    }

    public void TogglePause()
    {
        isPaused = !isPaused;
        if (isPaused)
        {
            // At time scale 0, Time.deltaTime is 0 and WaitForSeconds stops advancing, so timers
            // and delayed coroutines elsewhere halt until resume.
            Time.timeScale = 0f;
            pausePanel.SetActive(true);
        }
        else
        {
            ResumeGame();
        }
    }

    public void ResumeGame()
    {
        // Setting the flag directly keeps TogglePause in step when resuming from the continue
        // button or the opening buttons.
        isPaused = false;
        Time.timeScale = 1f;
        pausePanel.SetActive(false);
    }

    public void OpenSettings()
    {
        
        Debug.Log("환경 설정 열기 (옵션 메뉴 연동 필요)");
    }

    public void SaveAndQuit()
    {
        Application.Quit();
    }

    public void Opening()
    {
        // Time scale is global and carries across scene loads, so it is restored to 1 before the
        // opening scene loads.
        ResumeGame();
        SceneManager.LoadScene("OpenTime");
    }
}
