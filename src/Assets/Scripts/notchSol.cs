/*
 * Keeps the attached RectTransform's anchors matched to the screen safe area. Awake caches the
 * RectTransform and applies the area once. Update re-reads Screen.safeArea every frame, and
 * Refresh rewrites the anchors only when the area differs from the last one applied.
 */
using UnityEngine;

public class notchSol : MonoBehaviour
{

    RectTransform Panel;
    Rect LastSafeArea = new Rect(0, 0, 0, 0);

    void Awake()
    {
        Panel = GetComponent<RectTransform>();
        Refresh();
    }

    void Update()
    {
        Refresh();
    }

    void Refresh()
    {
        Rect safeArea = GetSafeArea();

        if (safeArea != LastSafeArea)
            ApplySafeArea(safeArea);
    }

    Rect GetSafeArea()
    {
        return Screen.safeArea;
    }

    void ApplySafeArea(Rect r)
    {
        LastSafeArea = r;

        // Convert safe area rectangle from absolute pixels to normalised anchor coordinates
        Vector2 anchorMin = r.position;
        Vector2 anchorMax = r.position + r.size;
        // Example: a safe area at (0,100) sized 1080x2200 on a 1080x2400 screen gives anchorMin
        // (0, 0.0417) and anchorMax (1, 0.9583).
        anchorMin.x /= Screen.width;
        anchorMin.y /= Screen.height;
        anchorMax.x /= Screen.width;
        anchorMax.y /= Screen.height;
        Panel.anchorMin = anchorMin;
        Panel.anchorMax = anchorMax;
    }
}
