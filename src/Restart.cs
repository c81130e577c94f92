/*
 * Toggles a text label's visibility every blinkInterval seconds for as long as the coroutine runs,
 * so a full on-off cycle takes twice the interval.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class Restart : MonoBehaviour
{
    public TextMeshProUGUI textToBlink;

    public float blinkInterval = 1.0f;

    void Start()
    {
        StartCoroutine(BlinkText());
    }

    IEnumerator BlinkText()
    {
        while (true)
        {
            textToBlink.enabled = !textToBlink.enabled;
            yield return new WaitForSeconds(blinkInterval);
        }
    }
}
