/*
 * Shows the notNowText label when IsShowFiles is called and never hides it.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShowFiles : MonoBehaviour
{
    public List<Image> files = new List<Image>();
    public TextMeshProUGUI notNowText;

    public void IsShowFiles()
    {
        notNowText.gameObject.SetActive(true);
    }
}
