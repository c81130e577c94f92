/*
 * Gives buttons hover and selected colours for their background image and label, with at most one
 * button selected across all instances. Awake finds the label and a background image. Pointer
 * enter and exit change colours only while the button is not selected. A click deselects the
 * previously selected instance through a static reference and then marks this one as selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class ButtonHoverEffect : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    // 🔹 정적 변수로 선택된 버튼 하나만 추적
    private static ButtonHoverEffect selectedButton;

    [Header("배경 색상")]
    public Color normalColor = Color.white;
    public Color hoverColor = new Color(0.8f, 0.8f, 1f);
    public Color selectedColor = new Color(0.5f, 0.5f, 1f);

    [Header("텍스트 색상")]
    public Color normalTextColor = Color.black;
    public Color hoverTextColor = Color.white;
    public Color selectedTextColor = Color.white;

    private TextMeshProUGUI buttonText;
    public Image targetImage;
    private bool isSelected = false;

    void Awake()
    {
        // The label is the first TextMeshProUGUI found on this object or its children; if none
        // exists, the label colour is simply never changed.
        buttonText = GetComponentInChildren<TextMeshProUGUI>();

        // 버튼 배경 Image 자동 탐지 (Image 이름에 상관없이)
        if (targetImage == null)
        {
            // GetComponentsInChildren also returns an Image on this object itself, so the loop
            // skips it and takes the first Image that sits on a child.
            Image[] allImages = GetComponentsInChildren<Image>();
            foreach (var img in allImages)
            {
                if (img.gameObject != this.gameObject)
                {
                    targetImage = img;
                    break;
                }
            }
        }
    }

    void Start()
    {
        ResetVisual();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // A selected button keeps its selected colours while the pointer passes over it.
        if (!isSelected)
        {
            if (targetImage != null)
                targetImage.color = hoverColor;
            if (buttonText != null)
                buttonText.color = hoverTextColor;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!isSelected)
        {
            ResetVisual();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // 🔹 이미 선택된 다른 버튼이 있었다면 초기화
        if (selectedButton != null && selectedButton != this)
        {
            selectedButton.Deselect();
        }

        // 🔹 현재 버튼 선택 상태로 전환
        isSelected = true;
        selectedButton = this;

        if (targetImage != null)
            targetImage.color = selectedColor;
        if (buttonText != null)
            buttonText.color = selectedTextColor;
    }

    /// <summary>
    /// Called on the previous selection from another instance's click; it restores normal colours
    /// even though the static reference still points here until the next click.
    /// </summary>
    public void Deselect()
    {
        isSelected = false;
        ResetVisual();
    }

    private void ResetVisual()
    {
        if (targetImage != null)
            targetImage.color = normalColor;
        if (buttonText != null)
            buttonText.color = normalTextColor;
    }
}
