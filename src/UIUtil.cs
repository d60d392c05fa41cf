/*
 * Converts world positions into a UI space where the screen height is always 1920 units, and turns
 * a RectTransform into its bounds in that space by adding its local rect extents to its converted
 * pivot.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIUtil : MonoBehaviour {
    /// <summary>
    /// The 1080x1920 design space that SelneRoMask divides by. Viewport y 1.0 always maps to 1920,
    /// whatever the screen height.
    /// </summary>
    public static Vector2 WorldToUIPos(Vector3 world_pos,Camera camera_ui)
    {
        float baseScreenHeight = 1920;

        float width = Screen.width;
        float height = Screen.height;

        Vector3 viewportPoint = camera_ui.WorldToViewportPoint(world_pos);
        // For a 1080x2340 screen the scale is 2340 / 1920 = 1.21875, so viewport (0.5, 0.5) maps
        // to about (443.1, 960); the width in this space therefore depends on the aspect ratio.
        float scale = height / baseScreenHeight;
        float x = viewportPoint.x * width / scale ;
        float y = viewportPoint.y * height / scale ;
        Vector2 point = new Vector2(x, y);
        return point;
    }
    

    public static RectRange GetRectTransformRange(RectTransform rect_transform, Camera camera_ui)
    {
        Vector2 rect_trasform_ui_pos = WorldToUIPos(rect_transform.position, camera_ui);
        RectRange range = new RectRange();
        // Rect extents are added unscaled, in the RectTransform's local units.
        range.xmin = rect_trasform_ui_pos.x + rect_transform.rect.xMin;
        range.xmax = rect_trasform_ui_pos.x + rect_transform.rect.xMax;
        range.ymin = rect_trasform_ui_pos.y + rect_transform.rect.yMin;
        range.ymax = rect_trasform_ui_pos.y + rect_transform.rect.yMax;
        return range;
    }

}
