using UnityEngine;
using UnityEngine.UI;

public class ShowPos : MonoBehaviour
{
    public GameObject pos;
    private bool canShowCounter;

    public WindowsLayerManager windowsLayerManager;

    public void ShowPosWindow()
    {
        if (canShowCounter == true)
        {
            string windowName = "pos";
            windowsLayerManager.BringToFront(windowName);
            pos.gameObject.SetActive(true);
            canShowCounter = false;
        }
        else
        {
            pos.gameObject.SetActive(false);
            canShowCounter = true;
        }
    }
}
