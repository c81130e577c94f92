/*
 * Toggles the settings window. Because canShowCounter starts true, the first call brings the
 * window to the front and shows it, and each later call alternates between hiding and showing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SettingsBtn : MonoBehaviour
{

    public GameObject settingsWindow;
    private bool canShowCounter = true;
    public WindowsLayerManager windowsLayerManager;


    public void ShowSettingsWindow()
    {
        if (canShowCounter == true)
        {
            windowsLayerManager.BringToFront("settings");
            settingsWindow.SetActive(true);
            canShowCounter = false;
        }
        else
        {
            settingsWindow.SetActive(false);
            canShowCounter = true;
        }
    }
}
