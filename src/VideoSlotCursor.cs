/*
 * Sets a hover cursor while the pointer is over this UI element and restores the default on exit,
 * through the CursorSetter found at Start; without one, both events do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VideoSlotCursor : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private CursorSetter cursorSetter;

    void Start()
    {
        cursorSetter = FindObjectOfType<CursorSetter>();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (cursorSetter != null)
        {
            cursorSetter.SetHoverCursor();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (cursorSetter != null)
        {
            cursorSetter.SetDefaultCursor();
        }
    }
}
