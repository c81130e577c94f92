/*
 * Toggles the music window. canShowCounter starts false, so the first call hides it, and later
 * calls alternate between showing it on top and hiding it.
 */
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
            windowsLayerManager.BringToFront("music");
            musicWindow.SetActive(true);
            canShowCounter = false;
        }
        else
        {
            musicWindow.SetActive(false);
            canShowCounter = true;
        }
    }
}
