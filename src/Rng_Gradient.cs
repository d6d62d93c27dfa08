/*
 * Tints a UI graphic's mesh with two gradients at once: a vertical one from the bottom colour to
 * the top colour, and a horizontal one from the left colour to the right colour. Both are
 * multiplied into each vertex's own colour. ModifyMesh copies the triangle stream into a pooled
 * list, and ModifyVertices finds the vertices' bounding box with GetRect, recolours each vertex by
 * its place in that box, and writes the stream back. Setting any colour property to a new value
 * marks the graphic's vertices dirty, so the mesh is rebuilt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Rng_Gradient : BaseMeshEffect
{
    [SerializeField]
    private Color m_Top = Color.white;
    [SerializeField]
    private Color m_Bottom = Color.white;
    [SerializeField]
    private Color m_Left = Color.white;
    [SerializeField]
    private Color m_Right = Color.white;

    public Color top
    {
        get
        {
            return m_Top;
        }

        set
        {
            if (m_Top != value)
            {
                m_Top = value;
                Refresh();
            }
        }
    }

    public Color bottom
    {
        get
        {
            return m_Bottom;
        }

        set
        {
            if (m_Bottom != value)
            {
                m_Bottom = value;
                Refresh();
            }
        }
    }

    public Color left
    {
        get
        {
            return m_Left;
        }

        set
        {
            if (m_Left != value)
            {
                m_Left = value;
                Refresh();
            }
        }
    }

    public Color right
    {
        get
        {
            return m_Right;
        }

        set
        {
            if (m_Right != value)
            {
                m_Right = value;
                Refresh();
            }
        }
    }

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }

        var vList = Cos_ListPool<UIVertex>.Get();
        vh.GetUIVertexStream(vList);

        ModifyVertices(vList);

        // Clearing first makes the recoloured triangles replace the old mesh instead of being
        // added after it.
        vh.Clear();
        vh.AddUIVertexTriangleStream(vList);

        Cos_ListPool<UIVertex>.Release(vList);
    }

    private void ModifyVertices(List<UIVertex> vList)
    {
        if (!IsActive() || vList == null || vList.Count == 0)
        {
            return;
        }

        var rect = GetRect(vList);

        for (int i = 0; i < vList.Count; i++)
        {
            var v = vList[i];
            var current = (Color)v.color;
            // With yMin 0, height 100 and a vertex at y 25, t is 0.25, a quarter of the way from
            // bottom to top; a flat rect uses t 0, the bottom colour.
            var colorTop = Color.Lerp(bottom, top, rect.height > 0 ? (v.position.y - rect.yMin) / rect.height : 0);
            var colorLeft = Color.Lerp(left, right, rect.width > 0 ? (v.position.x - rect.xMin) / rect.width : 0);
            // The product is taken per channel, so all-white corners leave the vertex colour
            // unchanged.
            v.color = (Color32)(current * colorTop * colorLeft);
            vList[i] = v;
        }
    }

    private Rect GetRect(List<UIVertex> vList)
    {
        // The bounds start from the first vertex, so the list must not be empty; ModifyVertices
        // checks this before calling.
        float minX = vList[0].position.x;
        float minY = vList[0].position.y;
        float maxX = vList[0].position.x;
        float maxY = vList[0].position.y;
        for (int i = 0; i < vList.Count; i++)
        {
            var v = vList[i];
            minX = Mathf.Min(minX, v.position.x);
            minY = Mathf.Min(minY, v.position.y);
            maxX = Mathf.Max(maxX, v.position.x);
            maxY = Mathf.Max(maxY, v.position.y);
        }

        return Rect.MinMaxRect(minX, minY, maxX, maxY);
    }

    private void Refresh()
    {
        if (graphic != null)
        {
            graphic.SetVerticesDirty();
        }
    }
}
