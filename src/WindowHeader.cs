/*
 * Moves a window by dragging its header, adding each pointer movement to the window's anchored
 * position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WindowHeader : MonoBehaviour, IPointerDownHandler, IDragHandler
{
    public RectTransform window;
    private Vector2 downPosition;

    public void OnPointerDown(PointerEventData data)
    {
        downPosition = data.position;
    }

    public void OnDrag(PointerEventData data)
    {
        Vector2 deltaPosition = data.position - downPosition;
        // Deltas are incremental: pointer x at 100, 110, 115 moves the window by 10, then by 5.
        downPosition = data.position;
        window.anchoredPosition += deltaPosition;
    }
}
