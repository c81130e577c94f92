/*
 * Keeps a button's RectTransform sized to its TextMeshPro label plus fixed padding. Start sizes it
 * once. Update then polls the label text each frame and resizes only when the text differs from
 * the last value seen. Each resize forces an immediate layout rebuild.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class AutoResizeButton : MonoBehaviour
{
    [Header("텍스트 컴포넌트 (TextMeshProUGUI)")]
    public TextMeshProUGUI textComponent;

    [Header("버튼의 RectTransform")]
    public RectTransform buttonRect;

    [Header("여백 설정")]
    public float paddingX = 40f;
    public float paddingY = 20f;

    private string lastText = "";

    void Start()
    {
        if (textComponent == null || buttonRect == null)
        {
            Debug.LogError("Text 또는 Button RectTransform이 지정되지 않았습니다.");
            return;
        }

        ResizeButton();
    }

    void Update()
    {
        // lastText starts empty while Start does not record the text, so the first frame with a
        // non-empty label resizes a second time and stores that text.
        if (lastText != textComponent.text)
        {
            ResizeButton();
            lastText = textComponent.text;
        }
    }

    void ResizeButton()
    {
        // The size comes from the text's preferred size plus padding; for example, a preferred
        // width of 120 with paddingX 40 gives a width of 160.
        Vector2 newSize = new Vector2(
            textComponent.preferredWidth + paddingX,
            textComponent.preferredHeight + paddingY
        );

        buttonRect.sizeDelta = newSize;

        // 즉시 레이아웃 갱신
        LayoutRebuilder.ForceRebuildLayoutImmediate(buttonRect);
    }
}
