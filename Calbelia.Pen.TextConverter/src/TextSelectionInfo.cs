using System;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Summary description for SelectionInfo.
	/// </summary>
	public class TextSelectionInfo : ICloneable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TextSelectionInfo"/> class.
		/// </summary>
		public TextSelectionInfo()
		{
			FirstCharIndex	= 0;
			Length			= 0;
			Text			= string.Empty;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TextSelectionInfo"/> class.
		/// </summary>
		/// <param name="firstIndex">The first index.</param>
		/// <param name="length">The length.</param>
		/// <param name="text">The text.</param>
		public TextSelectionInfo(int firstIndex, int length, string text)
		{
			FirstCharIndex	= firstIndex;
			Length			= length;
			Text			= text;
		}

		/// <summary>
		/// Gets an empty selection information.
		/// </summary>
		public static TextSelectionInfo Empty
		{
			get
			{
				return new TextSelectionInfo();
			}
		}

        /// <summary>
        /// Determines whether [contains] [the specified index].
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns><c>true</c> if [contains] [the specified index]; otherwise, <c>false</c>.</returns>
		public bool Contains(int index)
		{
			// Includes FirstCharIndex + Length, one past LastCharIndex, so a caret right after the
			// selection counts as inside.
			return index >= FirstCharIndex && index <= FirstCharIndex + Length;
		}

		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
		/// <returns>
		/// <c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(object obj)
		{
            TextSelectionInfo other = obj as TextSelectionInfo;

			return
				other != null &&
				FirstCharIndex == other.FirstCharIndex &&
				Length == other.Length &&
				Text == other.Text;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </returns>
		public override int GetHashCode()
		{
			// Uses reference hashing while Equals compares values, so equal selections can hash
			// differently in hashed collections.
			return base.GetHashCode ();
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return "{" + FirstCharIndex + ", " + Length + ", '" + Text + "'}";
		}
		
		/// <summary>
		/// Gets the last char index.
		/// </summary>
		public int LastCharIndex
		{
			get
			{
				// For an empty selection this is FirstCharIndex - 1, which makes loops from first
				// to last run zero times.
				return FirstCharIndex + Length - 1;
			}
		}

		/// <summary>
		/// The first char index.
		/// </summary>
		public int FirstCharIndex;

		/// <summary>
		/// The selection's length.
		/// </summary>
		public int Length;

		/// <summary>
		/// The text content.
		/// </summary>
		public string Text;
		#region ICloneable Members

		public object Clone()
		{
			// Copies the fields into a new instance; Text is a string and is not changed in place.
			return new TextSelectionInfo(FirstCharIndex, Length, Text);
		}

		#endregion
	}
}
