/*
 * Shows a description panel as a pause screen: Start hides the panel and hooks the assigned button
 * to TogglePause, which flips isPaused and then either opens the panel or closes it through
 * ResumeGame.
 */
using UnityEngine;
using UnityEngine.UI;
public class Alivecanvas : MonoBehaviour
{
    [Header("비디어 상세 설명 UI 추가")]
    public GameObject VideosDescriptionPanel;

    [Header("버튼 연결")]
    public Button pauseButton; // RightSideButton 연결
    

    private bool isPaused = false;

    private void Start()
    {
        if (VideosDescriptionPanel != null)
        {
            VideosDescriptionPanel.SetActive(false);
        }

        if (pauseButton != null)
        {
            pauseButton.onClick.AddListener(TogglePause);
        }
    }

    public void TogglePause()
    {
        isPaused = !isPaused;

        if (isPaused)
        {
            VideosDescriptionPanel.SetActive(true);
        }
        else
        {
            ResumeGame();
        }
    }

    /// <summary>
    /// Can also be called directly; it forces isPaused to false, so the next toggle opens the panel
    /// again instead of closing it.
    /// </summary>
    public void ResumeGame()
    {
        isPaused = false;
        VideosDescriptionPanel.SetActive(false);
    }
}
