/*
 * Swaps the hardware cursor between a default and a hover texture depending on whether the pointer
 * is over a UI element. It restores the default texture when the object is disabled or destroyed
 * and whenever a scene unloads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class CursorSetter : MonoBehaviour
{
    [Header("Cursor Textures")]
    public Texture2D defaultCursor;
    public Texture2D hoverCursor;


    /// <summary>
    /// Holds the last state applied, so the cursor is set only when the pointer crosses into or out
    /// of UI rather than on every frame.
    /// </summary>
    private bool isHovering = false;

    void Start()
    {
        SetDefaultCursor();
        SceneManager.sceneUnloaded += OnSceneUnloaded;
    }

    void OnDestroy()
    {
        ResetCursor();
        SceneManager.sceneUnloaded -= OnSceneUnloaded;
    }

    void OnDisable()
    {
        ResetCursor();
    }

    void Update()
    {
        if (EventSystem.current.IsPointerOverGameObject())
        {
            if (!isHovering)
            {
                SetHoverCursor();
                isHovering = true;
            }
        }
        else
        {
            if (isHovering)
            {
                SetDefaultCursor();
                isHovering = false;
            }
        }
    }

    void OnSceneUnloaded(Scene current)
    {
        ResetCursor();
    }

    public void SetDefaultCursor()
    {
        // The hotspot sits on the top edge at 30% of the texture width, so a 32-pixel cursor
        // clicks at (9.6, 0).
        Vector2 hotspot = new Vector2(defaultCursor.width * 0.3f, 0);
        Cursor.SetCursor(defaultCursor, hotspot, CursorMode.Auto);
    }

    public void SetHoverCursor()
    {
        Vector2 hotspot = new Vector2(hoverCursor.width * 0.3f, 0);
        Cursor.SetCursor(hoverCursor, hotspot, CursorMode.Auto);
    }

    public void ResetCursor()
    {
        Vector2 hotspot = new Vector2(defaultCursor.width * 0.3f, 0);
        Cursor.SetCursor(defaultCursor, hotspot, CursorMode.Auto);
    }
}
