/*
 * Wraps a System.Version. The public constructor parses text and turns parse failures into
 * FormatException. Equality, hashing and ordering all defer to the wrapped Version, and the
 * relational operators go through Compare so that null operands sort below any version.
 */
using System;

namespace Calbelia.IO
{
	/// <summary>
	/// A file format or program version, "major.minor[.build[.revision]]", compared part by part.
	/// ToString gives back the parts it was made of, so "3.0" stays "3.0".
	/// </summary>
	[Serializable]
	public sealed class FileVersion : ICloneable, IComparable
	{
		/// <summary>
		/// Throws FormatException when version is not two to four numbers separated by dots.
		/// </summary>
		public FileVersion(string version)
		{
			try
			{
				m_version = new Version(version);
			}
			catch (Exception e)
			{
				// Version(string) reports a wrong part count, a null or a negative part as
				// ArgumentException and a too-large part as OverflowException; "1" therefore
				// becomes FormatException "'1' is not a version.".
				if (e is FormatException || e is ArgumentException || e is OverflowException)
				{
					throw new FormatException(string.Format("'{0}' is not a version.", version), e);
				}
				// Any other exception passes through unchanged.
				throw;
			}
		}

		private FileVersion(Version version)
		{
			m_version = version;
		}

		public int Major
		{
			get { return m_version.Major; }
		}

		public int Minor
		{
			get { return m_version.Minor; }
		}

		public FileVersion Clone()
		{
			return new FileVersion((Version)m_version.Clone());
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		public int CompareTo(object obj)
		{
			FileVersion other = obj as FileVersion;
			// A null obj or one that is not a FileVersion returns 1, so this version sorts above
			// it.
			return other == null ? 1 : m_version.CompareTo(other.m_version);
		}

		public override bool Equals(object obj)
		{
			FileVersion other = obj as FileVersion;
			return other != null && m_version.Equals(other.m_version);
		}

		public override int GetHashCode()
		{
			return m_version.GetHashCode();
		}

		public override string ToString()
		{
			return m_version.ToString();
		}

		public static bool operator ==(FileVersion left, FileVersion right)
		{
			// Two nulls are equal; a null left with a non-null right gives false without calling
			// Equals.
			return object.ReferenceEquals(left, null) ? object.ReferenceEquals(right, null) : left.Equals(right);
		}

		public static bool operator !=(FileVersion left, FileVersion right)
		{
			return !(left == right);
		}

		public static bool operator <(FileVersion left, FileVersion right)
		{
			return Compare(left, right) < 0;
		}

		public static bool operator >(FileVersion left, FileVersion right)
		{
			return Compare(left, right) > 0;
		}

		public static bool operator <=(FileVersion left, FileVersion right)
		{
			return Compare(left, right) <= 0;
		}

		public static bool operator >=(FileVersion left, FileVersion right)
		{
			return Compare(left, right) >= 0;
		}

		/// <summary>
		/// null is lower than any version.
		/// </summary>
		private static int Compare(FileVersion left, FileVersion right)
		{
			if (object.ReferenceEquals(left, null))
			{
				return object.ReferenceEquals(right, null) ? 0 : -1;
			}
			// A null right reaches CompareTo, which returns 1, so null sorts lowest on either
			// side.
			return left.CompareTo(right);
		}

		private readonly Version m_version;
	}
}
