// Stand-in for the UIShapes drawing utilities (Assets.UIShapes.Scripts.Core.Utils.DrawUtils): small working replacement; adds arc, ring and line vertices and triangles to a VertexHelper.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.UIShapes.Scripts.Core.Utils
{
    public static class DrawUtils
    {
        // Filled ellipse sector from angle a to angle b (radians): a centre vertex and sides + 1 rim vertices.
        public static void DrawArc(VertexHelper vh, Vector2 mid, Vector2 scale, float a, float b, int sides, Color color)
        {
            sides = Mathf.Max(1, sides);
            int start = vh.currentVertCount;
            vh.AddVert(mid, color, new Vector2(0.5f, 0.5f));
            for (int i = 0; i <= sides; i++)
            {
                Vector2 dir = Direction(Mathf.Lerp(a, b, (float)i / sides));
                vh.AddVert(mid + Vector2.Scale(dir, scale), color, 0.5f * dir + new Vector2(0.5f, 0.5f));
                if (i > 0) vh.AddTriangle(start, start + i, start + i + 1);
            }
        }

        // Ring sector of the given width inside the ellipse, from angle a to angle b (radians).
        public static void DrawCone(VertexHelper vh, Vector2 mid, Vector2 scale, float width, float a, float b, int sides, Color color)
        {
            sides = Mathf.Max(1, sides);
            Vector2 inner = new Vector2(Mathf.Max(0f, scale.x - width), Mathf.Max(0f, scale.y - width));
            Vector2 innerUv = new Vector2(scale.x > 0f ? inner.x / scale.x : 0f, scale.y > 0f ? inner.y / scale.y : 0f);
            int start = vh.currentVertCount;
            for (int i = 0; i <= sides; i++)
            {
                Vector2 dir = Direction(Mathf.Lerp(a, b, (float)i / sides));
                vh.AddVert(mid + Vector2.Scale(dir, scale), color, 0.5f * dir + new Vector2(0.5f, 0.5f));
                vh.AddVert(mid + Vector2.Scale(dir, inner), color, 0.5f * Vector2.Scale(dir, innerUv) + new Vector2(0.5f, 0.5f));
                if (i > 0)
                {
                    int o = start + 2 * i;
                    vh.AddTriangle(o - 2, o, o + 1);
                    vh.AddTriangle(o - 2, o + 1, o - 1);
                }
            }
        }

        // One quad of the given width along each segment of the polyline.
        public static void DrawLine(VertexHelper vh, List<Vector2> points, float width, Color color)
        {
            if (points == null) return;
            for (int i = 1; i < points.Count; i++)
            {
                Vector2 from = points[i - 1], to = points[i];
                Vector2 side = to - from;
                side = 0.5f * width * new Vector2(-side.y, side.x).normalized;
                int o = vh.currentVertCount;
                vh.AddVert(from - side, color, new Vector2(0f, 0f));
                vh.AddVert(from + side, color, new Vector2(0f, 1f));
                vh.AddVert(to + side, color, new Vector2(1f, 1f));
                vh.AddVert(to - side, color, new Vector2(1f, 0f));
                vh.AddTriangle(o, o + 1, o + 2);
                vh.AddTriangle(o, o + 2, o + 3);
            }
        }

        private static Vector2 Direction(float angle) { return new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)); }
    }
}
