/*
 * Blinks the attached Image by flipping its enabled flag every blinkInterval seconds in one
 * coroutine. StartBlinking shows the image at once and replaces any running blink, so calls never
 * stack; StopBlinking ends the blink and leaves the image hidden. Both look up the Image
 * themselves, so no Awake is needed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ImageBlinker : MonoBehaviour
{
    [Header("깜빡임 간격 (초)")]
    [SerializeField] private float blinkInterval = 0.5f;

    private Image image;
    private Coroutine blinkCoroutine;

    // 깜빡임 시작: 바로 보이게 한 뒤 간격마다 숨김/보임 반복
    public void StartBlinking()
    {
        image = GetComponent<Image>();
        if (blinkCoroutine != null)
        {
            StopCoroutine(blinkCoroutine);
        }
        image.enabled = true;
        blinkCoroutine = StartCoroutine(Blink());
    }

    // 깜빡임 정지: 이미지는 숨긴 상태로 둔다
    public void StopBlinking()
    {
        image = GetComponent<Image>();
        if (blinkCoroutine != null)
        {
            StopCoroutine(blinkCoroutine);
            blinkCoroutine = null;
        }
        image.enabled = false;
    }

    IEnumerator Blink()
    {
        while (true)
        {
            yield return new WaitForSeconds(blinkInterval);
            image.enabled = !image.enabled;
        }
    }
}
