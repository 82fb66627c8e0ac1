/*
 * Keeps three GDI+ pens derived from one colour and one width, and rebuilds all of them whenever
 * either value changes. The normal and interior pens share the stroke's colour and width. The
 * selection pen is a translucent royal blue six units wider, so when drawn beneath a stroke it
 * shows as a border three units wide on each side.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// The pens a stroke is drawn with: its own colour and width, and the pair that marks it as
	/// selected (a wide halo under the stroke's own pen).
	/// </summary>
	public class PencilBox
	{
		/// <summary>
		/// Stored as a 32-bit ARGB value; the default is opaque black.
		/// </summary>
		protected int m_normalPenColor = Color.Black.ToArgb();
		protected float m_normalPenWidth = 1;
		protected System.Drawing.Pen m_normalPen;
		protected System.Drawing.Pen m_selectionPen;
		protected System.Drawing.Pen m_interiorPen;

		public PencilBox()
		{
			CreatePens();
		}

		public int NormalPenColor
		{
			get { return m_normalPenColor; }
			set
			{
				m_normalPenColor = value;
				// Every setter builds new pen objects, so callers must fetch NormalPen and the
				// other pens again after a change instead of keeping old references.
				CreatePens();
			}
		}

		public float NormalPenWidth
		{
			get { return m_normalPenWidth; }
			set
			{
				m_normalPenWidth = value;
				CreatePens();
			}
		}

		public System.Drawing.Pen NormalPen
		{
			get { return m_normalPen; }
		}

		public System.Drawing.Pen SelectionPen
		{
			get { return m_selectionPen; }
		}

		public System.Drawing.Pen InteriorPen
		{
			get { return m_interiorPen; }
		}

		public PencilBox Clone()
		{
			// The new box first builds default pens and then rebuilds them from the copied values,
			// so the clone shares no Pen object with the original.
			PencilBox clone = new PencilBox();
			clone.m_normalPenColor = m_normalPenColor;
			clone.m_normalPenWidth = m_normalPenWidth;
			clone.CreatePens();
			return clone;
		}

		protected void CreatePens()
		{
			m_normalPen = CreateRoundPen(Color.FromArgb(m_normalPenColor), m_normalPenWidth);
			// An alpha of 160 out of 255 is about 63% opaque; with a stroke width of 1, this pen
			// is 7 wide.
			m_selectionPen = CreateRoundPen(Color.FromArgb(160, Color.RoyalBlue), m_normalPenWidth + 6);
			m_interiorPen = CreateRoundPen(Color.FromArgb(m_normalPenColor), m_normalPenWidth);
		}

		protected static System.Drawing.Pen CreateRoundPen(Color color, float width)
		{
			System.Drawing.Pen pen = new System.Drawing.Pen(color, width);
			// Round caps and joins keep wide strokes and the halo free of square ends and of
			// spikes at sharp turns.
			pen.StartCap = LineCap.Round;
			pen.EndCap = LineCap.Round;
			pen.LineJoin = LineJoin.Round;
			return pen;
		}
	}
}
