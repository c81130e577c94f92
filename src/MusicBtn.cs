using UnityEngine;
using UnityEngine.UI;

public class MusicBtn : MonoBehaviour
{
    public GameObject musicWindow;
    private bool canShowCounter;
    public WindowsLayerManager windowsLayerManager;

    public void ShowMusicWindow()
    {
        if (canShowCounter == true)
        {
            string windowName = "music";
            windowsLayerManager.BringToFront(windowName);
            musicWindow.gameObject.SetActive(true);
            canShowCounter = false;
        }
        else
        {
            musicWindow.gameObject.SetActive(false);
            canShowCounter = true;
        }
    }
}
