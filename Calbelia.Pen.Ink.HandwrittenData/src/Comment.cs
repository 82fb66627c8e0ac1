/*
 * Represents a text annotation with bounds, font, integer colour, orientation and an Id that
 * starts at -1. CommentIdComparer orders comments by ascending Id for collection sorts.
 * Orientation is reduced modulo 360 when it is assigned. Clone copies every value, including the
 * Id, but shares the same Font object.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Drawing;
	using System.Resources;
	using System.Collections;
    using Calbelia.Diagnostics.DesignByContract;
    using Calbelia.Diagnostics.Log;
    using Calbelia.Extensibility;
	using Calbelia.ExtensionInterface;

	/// <summary>
	/// Both arguments must be Comment instances, otherwise the casts throw; for Ids 3 and 7 it
	/// returns -1, so a sort puts 3 first.
	/// </summary>
	public class CommentIdComparer : IComparer
	{
		public int  Compare(Object comment1, Object comment2)
		{
			if ( ((Comment)comment1).Id < ((Comment)comment2).Id )
				return -1;
			else if ( ((Comment)comment1).Id == ((Comment)comment2).Id )
				return 0;
			else 
				return 1;
		}
	}


	[Serializable]
		internal sealed class Comment: AdaptableObject, IComment
	{
		/// <summary>
		/// -1 marks a comment whose Id has not been assigned.
		/// </summary>
		int m_id = -1;
		string m_text = string.Empty;
		RectangleF m_bounds = RectangleF.Empty;

		Font m_font;
		int m_color;

		float m_orientation;

 		static private readonly Log t;
		static Comment()
		{
			t = new Log();

			IAdapterManager adapterManager = Platform.AdapterManager;
			IAdapterFactory factory = new Calbelia.Pen.Ink.HandwrittenData.CommentAdapterFactory();
			adapterManager.RegisterAdapters(factory, typeof(Comment));
			adapterManager.RegisterAdapters(factory, typeof(Calbelia.Pen.Ink.Sdk.Comment));
		}

		Comment(){}

		public Comment(string text, RectangleF bounds, Font font, int color, float orientation): this()
		{
			Text		= text;
			Bounds		= bounds;
			Font		= font;
			Color		= color;
			Orientation = orientation;
		}

		/// <summary>
		/// The integer style is cast to FontStyle flags before the font is built.
		/// </summary>
		public Comment(string text, RectangleF bounds, string fontFamily, float fontSize, int fontStyle, int color, float orientation):
			this(text, bounds, new Font(fontFamily, fontSize, (FontStyle)fontStyle), color, orientation)
		{}

		/// <summary>
		/// The Font reference is shared with the source rather than copied.
		/// </summary>
		public Comment(Comment comment):
			this(comment.Text, new RectangleF(comment.Bounds.Location, comment.Bounds.Size), comment.Font, comment.Color, comment.Orientation)
		{
			Id = comment.Id;
		}

		public Comment Clone()
		{
			return (Comment)((ICloneable)this).Clone();
		}
		object ICloneable.Clone()
		{
			return new Comment(this);
		}

		#region IComment Members
		public int Id
		{
			get
			{
				return m_id;
			}
			set
			{
				m_id = value;
			}
		}

		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value;
			}
		}

		public RectangleF Bounds
		{
			get
			{
				return m_bounds;
			}
			set
			{
				m_bounds = value;
			}
		}

		public Font Font
		{
			get
			{
				return m_font;
			}
			set
			{
				m_font = value;
			}
		}

		public int Color
		{
			get
			{
				return m_color;
			}
			set
			{
				m_color = value;
			}
		}

		public float Orientation
		{
			get
			{
				return m_orientation;
			}
			set
			{
				// C# % keeps the dividend's sign, so 370 becomes 10, 720 becomes 0 and -90 stays
				// -90.
				m_orientation = value % 360;
			}
		}
		#endregion
	}
}
