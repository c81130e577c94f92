/*
 * Changes a button's image and label colours on hover and can double the image's height depending
 * on lineChecker and the object's name. Awake stores the image's original size, and pointer exit
 * always restores that size and the normal colours.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class hoverEffect : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private Button button;
    private TextMeshProUGUI buttonText;

    [Header("변경 대상 자식 이미지")]
    public Image targetImage;

    public Color normalColor = Color.white;
    public Color hoverColor = new Color(0.8f, 0.8f, 1f);
    public Color normalTextColor = Color.black;
    public Color hoverTextColor = Color.white;
    [Header("강조 여부 설정")]
    [Tooltip("0: 없음, 1: 첫번째만 확대, 2: 두번째만 확대, 3: 둘다 확대")]
    public int lineChecker;

    private Vector2 originalSize;

    void Awake()
    {
        button = GetComponent<Button>();
        buttonText = GetComponentInChildren<TextMeshProUGUI>();

        if (targetImage == null)
        {
            // GetComponentInChildren checks this object first, so an Image on the button itself is
            // picked before any Image on a child.
            targetImage = GetComponentInChildren<Image>();
        }

        if (targetImage != null)
        {
            // The size stored here is what pointer exit restores, so later changes to the image
            // size made elsewhere are overwritten on exit.
            originalSize = targetImage.rectTransform.sizeDelta;
        }
    }



    public void OnPointerEnter(PointerEventData eventData)
    {
        if (targetImage == null) return;

        // 색상 변경
        targetImage.color = hoverColor;

        // 크기 변경 (세로만 2배)
        bool isResizeTarget = false;

        // The choice is made by a substring of the GameObject name, so renaming the button changes
        // whether it grows.
        bool isChoice1 = gameObject.name.Contains("Button_Choice1");
        bool isChoice2 = gameObject.name.Contains("Button_Choice2");

        // A lineChecker of 3 resizes any button; 1 or 2 resizes only a name that matches; any
        // other value never resizes.
        if (lineChecker == 3)
        {
            isResizeTarget = true;
        }
        else if (lineChecker == 1 && isChoice1)
        {
            isResizeTarget = true;
        }
        else if (lineChecker == 2 && isChoice2)
        {
            isResizeTarget = true;
        }

        if (isResizeTarget)
        {
            // Only the height doubles; for example, 300×50 becomes 300×100.
            Vector2 biggerSize = new Vector2(originalSize.x, originalSize.y * 2f);
            targetImage.rectTransform.sizeDelta = biggerSize;
        }

        if (buttonText != null)
            buttonText.color = hoverTextColor;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Without an image, exit does nothing, which matches enter.
        if (targetImage == null) return;

        // 색상 복원
        targetImage.color = normalColor;

        // 크기 원복
        targetImage.rectTransform.sizeDelta = originalSize;

        if (buttonText != null)
            buttonText.color = normalTextColor;
    }
}
