/*
 * Adds helpers that change only the alpha of UI graphics and measure a RectTransform. The
 * measurements work from its world corners, which come in the order bottom-left, top-left,
 * top-right, bottom-right.
 */
using UnityEngine;
using UnityEngine.UI;

public static class UIExtensions
{
    public static void SetAlpha(this Image obj, float alpha)
    {
        obj.color = new Color(obj.color.r, obj.color.g, obj.color.b, alpha);
    }

    public static void SetAlpha(this Text obj, float alpha)
    {
        obj.color = new Color(obj.color.r, obj.color.g, obj.color.b, alpha);
    }

    public static void SetAlpha(this Graphic obj, float alpha)
    {
        obj.color = new Color(obj.color.r, obj.color.g, obj.color.b, alpha);
    }

    public static Vector2 CanvasSpacePosition(this RectTransform transform, CanvasScaler canvasScaler)
    {
        Vector3[] rectPoints = new Vector3[4];
        transform.GetWorldCorners(rectPoints);
        for (int i = 0; i < rectPoints.Length; i++)
        {
            // Converts each corner into the scaler object's local space.
            rectPoints[i] = canvasScaler.transform.InverseTransformPoint(rectPoints[i]);
        }
        // x is the midpoint of the top edge and y the midpoint of the left edge. Corners spanning
        // x 100 to 300 give x 200.
        float x = rectPoints[1].x + (rectPoints[2].x - rectPoints[1].x) / 2;
        float y = rectPoints[0].y + (rectPoints[1].y - rectPoints[0].y) / 2;

        return new Vector2(x, y);
    }

    public static Rect CalculateScreenPixelRect(this RectTransform transform, CanvasScaler canvasScaler)
    {
        Vector3[] rectPoints = new Vector3[4];
        transform.GetWorldCorners(rectPoints);

        float x = rectPoints[0].x;
        // Flips y to a top-left origin using the top edge. With a screen height of 1920 and a top
        // edge at 1500, y is 420.
        float y = Screen.height - rectPoints[1].y;

        float width = rectPoints[3].x - rectPoints[0].x;
        float height = rectPoints[1].y - rectPoints[0].y;

        return new Rect(x, y, width, height);
    }
}
