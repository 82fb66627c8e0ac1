namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	using Evmetix;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.Diagnostics.Log;
	using Calbelia.ExtensionInterface;
		
	/// <summary>
	/// The Stroke class protects unbound value types used within Strokes.
	/// Its members can be changed by adapters.
	/// </summary>
	[ Serializable ]
	internal sealed class Stroke : AdaptableObject, IStroke
	{
		/// <summary>
		/// An id of -1 marks a stroke that has not yet been given an id.
		/// </summary>
		private Stroke()
		{
			m_id		= -1;  
		}		
		
		[ NonSerialized ]
		private static Log Log = new Log();
		
		static Stroke()
		{
			IAdapterManager manager = Platform.AdapterManager;
			IAdapterFactory factory = new StrokeAdapterFactory();
			manager.RegisterAdapters(factory, typeof (Stroke));
			manager.RegisterAdapters(factory, typeof (Sdk.Stroke));
		
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public Stroke(PointF[] points, byte[] forces, int startS, int startMS, int duration, int color, float width) : this()
		{
			m_points	= points;
			m_forces	= forces;
			m_startS	= startS;
			m_startMs	= startMS;
			m_duration	= duration;
			m_color		= color;
			m_width		= width;
			
			m_features  = null;
		}
		
		/// <summary>
		/// Deep Copy of the stroke.
		/// </summary>
		public Stroke Clone()
		{
			return (Stroke) ((ICloneable) this).Clone();
		}
		
		/// <summary>
		/// Copies the points and forces arrays so that a later Transform on the copy leaves the
		/// original untouched. Features is cloned only when set.
		/// </summary>
		object ICloneable.Clone()
		{
			Stroke stroke = new Stroke(
				(PointF[]) Points.Clone(),
				(byte[]) Forces.Clone(),
				StartS, StartMs, Duration, Color, Width);
			
			stroke.Id		= Id;
			
			
			if (m_features != null)
				stroke.m_features = (ICloneable) m_features.Clone();
			else
				stroke.m_features = null;
						
			return stroke;
		}

		/// <summary>
		/// Compares strokes by start time.
		/// </summary>
		public int CompareTo(object stroke)
		{
			// A null or non-IStroke argument is logged and treated as less-than (-1) instead of
			// throwing.
			try
			{
				if 		(StartS 	> ((IStroke) stroke).StartS)	return 1;
				else if (StartS 	< ((IStroke) stroke).StartS)	return -1;
				else if (StartMs	> ((IStroke) stroke).StartMs)	return 1;
				else if (StartMs	< ((IStroke) stroke).StartMs)	return -1;
				else												return 0;	
			}
			catch (Exception e)
			{
				Log.Error(e);
				return -1;
			}
		}

		/// <summary>
		/// Stroke id.
		/// </summary>
		public int Id
		{
			get { return m_id; }
			set { m_id = value; }
		}
		
		/// <summary>
		/// Points as an array.
		/// </summary>
		public PointF[] Points
		{
			get { return m_points; }
		}
		
		/// <summary>
		/// Forces as an array.
		/// </summary>
		public byte[] Forces
		{
			get { return m_forces; }
		}
		
		/// <summary>
		/// From 1st January 2001.
		/// </summary>
		public int StartS
		{
			get { return m_startS; }
			set { m_startS = value; }
		}
		
		/// <summary>
		/// From 1st s of the StartS day.
		/// </summary>
		public int StartMs
		{
			get { return m_startMs; }
			set { m_startMs = value; }
		}

		/// <summary>
		/// System DateTime for Start epoch.
		/// </summary>
		public DateTime Date
		{
			get
			{
				DateTime startEpoch = Evmetix.Constants.UtcReference;
				// StartMs is added as milliseconds on top of StartS seconds from
				// Constants.UtcReference. Example: StartS 60 and StartMs 250 give the reference
				// plus 1 minute 0.25 seconds.
				return startEpoch.Add(new TimeSpan(0, 0, 0, StartS, StartMs));
			}
		}
		
		/// <summary>
		/// Duration in microseconds.
		/// </summary>
		public int Duration
		{
			get { return m_duration; }
			set { m_duration = value; }
		}

		/// <summary>
		/// Color.
		/// </summary>
		public int Color
		{
			get { return m_color; }
			set { m_color = value; }
		}
		
		/// <summary>
		/// Width.
		/// </summary>
		public float Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		/// <summary>
		/// Features (cloneable).
		/// </summary>
		public ICloneable Features
		{
			get { return m_features; }
			set { m_features = value; }
		}
		
		/// <summary>
		/// Transform strokes.
		/// </summary>
		public void Transform(Matrix matrix)
		{
			// Transforms the point array in place, which changes this stroke's points for every
			// holder of the array.
			matrix.TransformPoints(Points);
		}

		private int		m_id;
		private int		m_startS;
		private int		m_startMs;
		private int		m_duration;
		private int		m_color;
		private float	m_width;
		private PointF[]	m_points;
		private byte[]  m_forces;

		/// <summary>
		/// Features are not serialized, so they are null after deserialization.
		/// </summary>
		[ NonSerialized ]
		private ICloneable m_features;
	}

	internal class StrokeIdComparer : IComparer
	{
		/// <summary>
		/// Orders strokes by ascending Id. Both arguments must be Stroke, otherwise the cast
		/// throws.
		/// </summary>
		public int Compare(object stroke1, object stroke2)
		{
			if (((Stroke) stroke1).Id < ((Stroke) stroke2).Id)
				return -1;
			else if (((Stroke) stroke1).Id == ((Stroke) stroke2).Id)
				return  0;
			else
				return  1;
		}
	}
	
	/// <summary>
	/// Helper class. Allows to sort strokes of a page.
	/// </summary>
	public class StrokesSorter : IEnumerable
	{
		protected StrokesSorter()
		{}

		/// <summary>
		/// Constructor. Builds a sorted strokes vector, using the page as a source.
		/// </summary>
		public StrokesSorter(IPage page)
		{
			Require.IsTrue(page != null, "Failed to build a StrokesSorter with a null page object!");
			// Copies the page's strokes, so sorting leaves the page's own order unchanged.
			m_strokes = new ArrayList(page.Strokes.ToArray());
			m_strokes.Sort();
		}

		/// <summary>
		/// Constructor. Builds a sorted strokes vector, using the given strokes as a source.
		/// </summary>
		public StrokesSorter(ArrayList strokes)
		{
			Require.IsTrue(strokes != null, "Failed to build a StrokesSorter with a null strokes object!");
			m_strokes = new ArrayList(strokes);
			m_strokes.Sort();
		}

		/// <summary>
		/// Duplicates the StrokesSorter object.
		/// </summary>
		public StrokesSorter Clone()
		{
			// Copies the already sorted list shallowly: the copy shares the same stroke objects.
			StrokesSorter strokesSorter = new StrokesSorter();
			strokesSorter.m_strokes = new ArrayList(m_strokes);
			return strokesSorter;
		}

		private ArrayList Strokes { get { return m_strokes; } }
		
		/// <summary>
		/// Returns the stroke vector as an IEnumerator.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return Strokes.GetEnumerator();
		}

		/// <summary>
		/// Returns the indexth stroke object.
		/// </summary>
		public IStroke this[int index]
		{
			get { return (IStroke) Strokes[index]; }
		}

		ArrayList m_strokes;
	}
	

}
