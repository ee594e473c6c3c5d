/*
 * A UI mesh effect that holds per-vertex outline colors, an offset clamped to ±600 on each axis,
 * and a flag for scaling color alpha by the source vertex alpha. Each property setter marks the
 * graphic's vertices dirty so it rebuilds. ModifyVertices runs applyEffect four times, once per
 * diagonal direction of the offset. applyEffect appends an untouched copy of each vertex in its
 * range and then shifts and recolors that vertex in place. ModifyMesh has an empty body, so vertex
 * changes come from calls to ModifyVertices.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    [AddComponentMenu("UI/Effects/Custom/Outline")]
    public class Outline : BaseMeshEffect
    {
        [SerializeField]
        private Color32[] m_effectColors;


        [SerializeField]
        private Vector2 m_EffectDistance;

        [SerializeField]
        private bool m_UseGraphicAlpha = true;

        protected Outline()
        {
            // Starts with an empty array so effectColors is not null before colors are assigned.
            m_effectColors = new Color32[0];
        }

        public bool useGraphicAlpha
        {
            get { return m_UseGraphicAlpha; }
            // Marks vertices dirty on every set, even when the value is unchanged.
            set
            {
                m_UseGraphicAlpha = value;
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public Color32[] effectColors
        {
            get { return m_effectColors; }
            set
            {
                // This compares references, so assigning the same array after editing its elements
                // returns here without a rebuild.
                if (m_effectColors == value)
                    return;

                m_effectColors = value;
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
        }

        public Vector2 effectDistance
        {
            get { return m_EffectDistance; }
            set
            {
                if (value.x > 600.0f)
                {
                    value.x = 600.0f;
                }

                if (value.x < -600.0f)
                {
                    value.x = -600.0f;
                }

                if (value.y > 600.0f)
                    value.y = 600.0f;

                if (value.y < -600.0f)
                    value.y = -600.0f;

                // The comparison runs after clamping, so setting (700, -800) when the stored value
                // is already (600, -600) changes nothing.
                if (m_EffectDistance == value)
                    return;

                m_EffectDistance = value;

                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public void ModifyVertices(List<UIVertex> verts)
        {
            // When inactive, when there are no vertices, or when the color count differs from the
            // vertex count, the colors are replaced by a new array sized to the vertex count, so a
            // later call with the same count passes this check.
            if (!IsActive() || verts.Count == 0 || verts.Count != effectColors.Length)
            {
                m_effectColors = new Color32[verts.Count];
                return;
            }


            int start = 0;
            int end = verts.Count;
            // With 4 vertices, the passes cover 0-3, 4-7, 8-11 and 12-15, and each pass works on
            // the copies the previous pass appended. That leaves 20 vertices: four groups offset
            // by (+x,+y), (+x,-y), (-x,+y) and (-x,-y), then the unshifted originals.
            applyEffect(verts, effectColors, start, verts.Count, effectDistance.x, effectDistance.y);

            start = end;
            end = verts.Count;
            applyEffect(verts, effectColors, start, verts.Count, effectDistance.x, -effectDistance.y);

            start = end;
            end = verts.Count;
            applyEffect(verts, effectColors, start, verts.Count, -effectDistance.x, effectDistance.y);

            start = end;
            end = verts.Count;
            applyEffect(verts, effectColors, start, verts.Count, -effectDistance.x, -effectDistance.y);
        }

        protected void applyEffect(List<UIVertex> verts, Color32[] colors, int start, int end, float x, float y)
        {
            // Doubling the capacity up front avoids repeated reallocation while this pass appends
            // one copy per vertex.
            int count = verts.Count * 2;
            if (verts.Capacity < count)
                verts.Capacity = count;

            for (int i = start; i < end; ++i)
            {
                UIVertex vt = verts[i];
                // The copy is appended before the shift, so it keeps the original position and
                // color for the next pass.
                verts.Add(vt);

                Vector3 v = vt.position;
                v.x += x;
                v.y += y;
                vt.position = v;
                var newColor = colors[i - start];
                if (m_UseGraphicAlpha)
                {
                    var A = newColor.a;
                    // Reads the original vertex alpha because verts[i] is not overwritten until
                    // below. For example, a color alpha of 200 with a vertex alpha of 128 gives
                    // 25600/255 = 100.
                    newColor.a = (byte) ((A*verts[i].color.a)/255);
                }
                vt.color = newColor;
                verts[i] = vt;
            }
        }
    }
}
