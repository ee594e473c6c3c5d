/*
 * Colours a list of UI vertices with a straight blend from startColor to endColor along x or y. A
 * first pass finds the lowest and highest coordinate, then a second maps each vertex to its
 * fraction t of that range and mixes the colours by t.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    /// <summary>
    /// Blends the graphic's vertex colours from startColor to endColor along the chosen direction
    /// (left to right, or bottom to top). The togglers switch it on and off through enabled.
    /// </summary>
    [AddComponentMenu("UI/Effects/Custom/Gradient")]
    public class Gradient : BaseMeshEffect
    {
        public GredientDirection direction;
        public Color32 startColor;
        public Color32 endColor;

        public override void ModifyMesh(VertexHelper vh)
        {
        }

        public void ModifyVertices(List<UIVertex> verts)
        {
            // Nothing changes while the effect is inactive or the list is empty.
            if (!IsActive() || verts.Count == 0)
                return;

            float min = float.MaxValue, max = float.MinValue;
            foreach (UIVertex vt in verts)
            {
                float p = position(vt);
                if (p < min) min = p;
                if (p > max) max = p;
            }

            for (int i = 0; i < verts.Count; ++i)
            {
                UIVertex vt = verts[i];
                // With min 0 and max 200, a vertex at 50 gets t 0.25. If every vertex shares one
                // coordinate, t is 0 and all take startColor.
                float t = max > min ? (position(vt) - min) / (max - min) : 0f;
                Color32 c = new Color32();
                // Channels are mixed as numbers and truncated to a byte; with t between 0 and 1
                // the result stays between the two channel values. For example, 0 to 200 at t 0.25
                // gives 50.
                c.r = (byte)(startColor.r + (endColor.r - startColor.r) * t);
                c.g = (byte)(startColor.g + (endColor.g - startColor.g) * t);
                c.b = (byte)(startColor.b + (endColor.b - startColor.b) * t);
                c.a = (byte)(startColor.a + (endColor.a - startColor.a) * t);
                vt.color = c;
                // UIVertex is a struct, so the changed copy has to be written back into the list.
                verts[i] = vt;
            }
        }

        private float position(UIVertex vt)
        {
            // Horizontal reads x; any other direction reads y.
            return direction == GredientDirection.Horizontal ? vt.position.x : vt.position.y;
        }
    }
}
