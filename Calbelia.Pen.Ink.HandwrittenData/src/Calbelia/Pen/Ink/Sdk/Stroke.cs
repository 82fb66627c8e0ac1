using System;
using Calbelia.ExtensionInterface;
using System.Drawing;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.Ink.Sdk
{
	/// <summary>
	/// Represents a single pass of a brush or pen in ink collection mode.
	/// </summary>
	/// <remarks>
	/// A stroke is an array of points : the drawing of the motion of a pen,
	/// between the moment the pen touches the paper and the moment the pen
	/// is lifted. The stroke is a fundamental component of the handwritten ink code.
	/// </remarks>
	[Serializable]
	sealed class Stroke : AdaptableObject, IStroke, IComparable
	{
		#region Dynamic object handling
		/// <summary>
		/// Every property reads through this stroke; the wrapper itself stores no point or timing
		/// data.
		/// </summary>
		Calbelia.Pen.Ink.HandwrittenData.Stroke m_baseStroke = null;
		#endregion

		/// <summary>
		/// Shared by all Stroke instances because it is static.
		/// </summary>
		static Log log = new Log();


		#region Constructors

		// Hide default constructor.
		Stroke() : base()
		{
		}

		public Stroke(Calbelia.Pen.Ink.HandwrittenData.Stroke baseStroke): this()
		{
			m_baseStroke = baseStroke;
		}

		#endregion

		/// <summary>
		/// The argument must be a Stroke wrapper; null or another type throws rather than ordering
		/// first.
		/// </summary>
		public int CompareTo(object stroke)
		{
			return BaseStroke.CompareTo(((Stroke)stroke).BaseStroke);
		}

		public int Id
		{
			get
			{
				return BaseStroke.Id;
			}
		}

		public PointF[] Points
		{
			get
			{
				// The base array is returned as is, so writes to its elements go straight to the
				// base stroke's array.
				return BaseStroke.Points;
			}
		}

		public Byte[] Forces
		{
			get
			{
				// Same as Points: the caller gets the base byte array itself.
				return BaseStroke.Forces;
			}
		}

		public DateTime Date
		{
			get
			{
				return BaseStroke.Date;
			}
		}

		/// <summary>
		/// Start time is split into a seconds part and a millisecond part, read separately from the
		/// base stroke.
		/// </summary>
		public int StartS
		{
			get
			{
				return BaseStroke.StartS;
			}
		}

		public int StartMs
		{
			get
			{
				return BaseStroke.StartMs;
			}
		}

		public int Duration
		{
			get
			{
				return BaseStroke.Duration;
			}
		}

		public int Color
		{
			get
			{
				return BaseStroke.Color;
			}
		}

		public float Width
		{
			get
			{
				return BaseStroke.Width;
			}
		}

		public Calbelia.Pen.Ink.HandwrittenData.Stroke BaseStroke
		{
			get
			{
				return m_baseStroke;
			}
		}
	}
}
