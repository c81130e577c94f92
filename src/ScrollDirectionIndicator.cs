/*
 * Every frame, shows or hides arrows that hint there is more content to scroll to. The decision
 * uses the content's size and anchored position compared with the viewport. When the content fits
 * the viewport on an axis, both arrows for that axis are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollDirectionIndicator : MonoBehaviour
{
    public ScrollRect scrollRect;

    [Header("Indicator Images")]
    public GameObject upArrow;
    public GameObject downArrow;
    public GameObject leftArrow;
    public GameObject rightArrow;

    void Update()
    {
        CheckVerticalScroll();
        CheckHorizontalScroll();
    }

    void CheckVerticalScroll()
    {
        float contentHeight = scrollRect.content.rect.height;
        float viewportHeight = scrollRect.viewport.rect.height;
        float scrollY = scrollRect.content.anchoredPosition.y;

        if (contentHeight <= viewportHeight)
        {
            upArrow.SetActive(false);
            downArrow.SetActive(false);
            return;
        }

        // The 10-unit margin keeps the arrow hidden when the content is only slightly away from
        // the start.
        upArrow.SetActive(scrollY > 10f);
        // The down arrow stays visible until scrollY comes within 10 units of the overflow. For
        // example, with content 500 and viewport 300 it hides once scrollY reaches 190.
        downArrow.SetActive(scrollY < (contentHeight - viewportHeight - 10f));
    }

    void CheckHorizontalScroll()
    {
        float contentWidth = scrollRect.content.rect.width;
        float viewportWidth = scrollRect.viewport.rect.width;
        float scrollX = scrollRect.content.anchoredPosition.x;

        if (contentWidth <= viewportWidth)
        {
            leftArrow.SetActive(false);
            rightArrow.SetActive(false);
            return;
        }

        leftArrow.SetActive(scrollX < -10f);
        // The sign is flipped from the vertical case, so the right arrow shows while scrollX is
        // above the negated limit. For example, with content 500 and viewport 300 it shows while x
        // is above -190.
        rightArrow.SetActive(scrollX > -(contentWidth - viewportWidth - 10f));
    }
}
