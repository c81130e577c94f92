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
            string windowName = "settings";
            windowsLayerManager.BringToFront(windowName);
            settingsWindow.gameObject.SetActive(true);
            canShowCounter = false;
        }
        else
        {
            settingsWindow.gameObject.SetActive(false);
            canShowCounter = true;
        }
    }
}
