/*
 * Toggles the pos window. canShowCounter starts false, so the first call hides it, and later calls
 * alternate between showing it on top and hiding it.
 */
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
            windowsLayerManager.BringToFront("pos");
            pos.SetActive(true);
            canShowCounter = false;
        }
        else
        {
            pos.SetActive(false);
            canShowCounter = true;
        }
    }
}
