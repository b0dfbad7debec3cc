// Stand-in for the Vectrosity line-drawing library, written from the game's callers: a line holds
// its points, colours and widths, and drawing it does nothing, since there is no renderer.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
    /// <summary>
    /// Continuous joins each point to the next; Discrete joins the points in pairs (0-1, 2-3, ...).
    /// </summary>
    public enum LineType
    {
        Continuous,
        Discrete
    }

    public class VectorLine
    {
        Color[] m_Colors;
        float[] m_Widths;

        public List<Vector3> points3 { get; private set; }

        public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType)
        {
            points3 = new List<Vector3>(points);
            int segments = lineType == LineType.Discrete ? points.Length / 2 : Mathf.Max(points.Length - 1, 0);
            m_Colors = new Color[segments];
            m_Widths = new float[segments];
            for (int i = 0; i < segments; i++)
            {
                m_Colors[i] = Color.white;
                m_Widths[i] = width;
            }
        }

        /// <summary>
        /// A colour per segment: extra colours are left out, and segments past the last colour keep
        /// theirs.
        /// </summary>
        public void SetColors(Color[] lineColors)
        {
            for (int i = 0; i < lineColors.Length && i < m_Colors.Length; i++)
            {
                m_Colors[i] = lineColors[i];
            }
        }

        public void SetWidths(float[] lineWidths)
        {
            for (int i = 0; i < lineWidths.Length && i < m_Widths.Length; i++)
            {
                m_Widths[i] = lineWidths[i];
            }
        }

        /// <summary>
        /// Nothing is drawn: there is no renderer.
        /// </summary>
        public void Draw3D()
        {
        }

        /// <summary>
        /// The camera the 3D lines are drawn for; nothing is drawn here.
        /// </summary>
        public static void SetCamera3D(Camera camera)
        {
        }

        /// <summary>
        /// The caller's reference is cleared.
        /// </summary>
        public static void Destroy(ref VectorLine line)
        {
            line = null;
        }
    }
}
