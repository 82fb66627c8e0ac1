using System;
using System.Text;

namespace Calbelia.Collections
{
	///<summary>
	/// Provides services for handling arrays.
	///</summary>
	public class ArrayServices
	{
		/// <summary>
		/// Byte widths used to step through arrays and to pick how many bytes an integer read
		/// takes.
		/// </summary>
		private const int SizeOfUInt16 = 2;
		private const int SizeOfUInt32 = 4;

		/// <summary>
		/// Determines whether an array is null, makes sure all its 
		/// bytes are 0.
		/// </summary>
		/// <param name="array">array to test</param>
		/// <returns>true if null, false otherwise.</returns>
		public static bool IsNull(byte[] array)
		{
			// A null array counts as all zeros, so null and an array of any length filled with
			// zeros both return true.
			if (array == null)
			{
				return true;
			}

			// An empty array has no non-zero byte and therefore also returns true.
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] != 0)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Compiled out of release builds; calls to it vanish unless DEBUG is defined, so it must
		/// never carry side effects.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		public static void AssertRange(byte[] array, int offset, int count)
		{
		}

		/// <summary>
		/// Converts an array to a string, taking all its bytes.
		/// </summary>
		/// <param name="array">array</param>
		/// <returns>string translation of array</returns>
		public static string ToString(byte[] array)
		{
			// Throws on a null array because Length is read before any check.
			return ToString(array, 0, array.Length);
		}

		/// <summary>
		/// Converts an array to a string, taking all its bytes, in a specific format.
		/// </summary>
		/// <param name="array">array</param>
		/// <returns>string translation of array</returns>
		public static string ToString(byte[] array, string format)
		{
			return ToString(array, 0, array.Length, format);
		}

		public static string ToString(byte[] array, string format, string separator)
		{
			return ToString(array, 0, array.Length, format, separator);
		}

		/// <summary>
		/// Converts an array to a string. Uses the supplied zero-based range to take the bytes.
		/// The bytes are expressed using their hexadecimal notation.
		/// </summary>
		/// <param name="array">array</param>
		/// <param name="offset">zero-based offset from where to start taking the bytes</param>
		/// <param name="count">count of bytes to take</param>
		/// <returns>string translation of array</returns>
		public static string ToString(byte[] array, int offset, int count)
		{
			return ToString(array, offset, count, "X2");
		}

		/// <summary>
		/// Converts an array to a string. Uses the supplied zero-based range to take the bytes.
		/// </summary>
		/// <param name="array">array</param>
		/// <param name="offset">zero-based offset from where to start taking the bytes</param>
		/// <param name="count">count of bytes to take</param>
		/// <param name="format">format to use to represent each bytes</param>
		/// <returns>string translation of array</returns>
		public static string ToString(byte[] array, int offset, int count, string format)
		{
			return ToString(array, offset, count, format, " ");
		}

		/// <summary>
		/// Converts an array to a string. Uses the supplied zero-based range to take the bytes.
		/// </summary>
		/// <param name="array">array</param>
		/// <param name="offset">zero-based offset from where to start taking the bytes</param>
		/// <param name="count">count of bytes to take</param>
		/// <param name="format">format to use to represent each bytes</param>
		/// <param name="separator">separator</param>
		/// <returns>string translation of array</returns>
		public static string ToString(byte[] array, int offset, int count, string format, string separator)
		{
			// Checked before the separator is read and before the first byte is indexed, so a zero
			// count returns an empty string even for an offset at the end of the array.
			if (count == 0)
			{
				return String.Empty;
			}

			// initialize StringBuilder with an initial size equaling
			// the count of bytes (each byte is representable on two
			// characters) plus the separators.
			StringBuilder builder = new StringBuilder(count * (2 + separator.Length));

			// compute the format that will be used on each byte
			string s = String.Format("{{0:{0}}}", format);

			// The first byte is written without a separator so the separator only appears between
			// bytes: { 0x0A, 0xFF } gives "0A FF".
			builder.AppendFormat(s, array[offset]);
			for (int i = 1; i < count; i++)
			{
				builder.Append(separator);
				builder.AppendFormat(s, array[offset + i]);
			}

			return builder.ToString();
		}

		/// <summary>
		/// Returns the hash code for this instance. 
		/// </summary>
		/// <param name="array">bytes array</param>
		/// <returns>A 32-bit signed integer that is the hash code for this instance. </returns>
		public static int GetHashCode(byte[] array)
		{
			int hash = 0;

			int rest;
			// Rounds the word count up so a trailing partial word still contributes, e.g. 6 bytes
			// give 2 words.
			int length = Math.DivRem(array.Length, SizeOfUInt32, out rest);
			if (rest > 0)
			{
				length++;
			}

			for (int i = 0; i < length; i++)
			{
				// Uses the little-endian reader, which stops at the array end, so a partial last
				// word is zero-padded in its high bytes.
				hash ^= ArrayServices.GetInt32At(array, i * SizeOfUInt32);
			}

			return hash;
		}

		/// <summary>
		/// Indicates whether the contents of two arrays are equal. 
		/// </summary>
		/// <param name="array1">first array</param>
		/// <param name="array2">second array</param>
		/// <returns>true if both array contain the same contents, false otherwise</returns>
		public static bool AreEqual(byte[] array1, byte[] array2)
		{
			// Two null arrays are equal; exactly one null is not.
			if (array1 == null && array2 == null)
			{
				return true;
			}

			if (array1 == null || array2 == null)
			{
				return false;
			}
			
			if (Object.ReferenceEquals(array1, array2))
			{
				return true;
			}

			if (array1.Length != array2.Length)
			{
				return false;
			}

			return AreEqual(array1, array2, 0, 0, array1.Length);
		}

		/// <summary>
		/// Indicates whether the contents of two arrays are equal. 
		/// </summary>
		/// <param name="array1">first array</param>
		/// <param name="array2">second array</param>
		/// <returns>true if both array contain the same contents, false otherwise</returns>
		public static bool AreEqual(byte[] array1, byte[] array2, int offset1, int offset2)
		{
			// Only the tails from each offset are compared, and they must be the same length to be
			// equal.
			if (array1.Length - offset1 != array2.Length - offset2)
			{
				return false;
			}

			return AreEqual(array1, array2, offset1, offset2, array1.Length - offset1);
		}

		/// <summary>
		/// Indicates whether the contents of two arrays are equal. 
		/// </summary>
		/// <param name="array1">first array</param>
		/// <param name="array2">second array</param>
		/// <returns>true if both array contain the same contents, false otherwise</returns>
		public static bool AreEqual(byte[] array1, byte[] array2, int offset1, int offset2, int count)
		{
			// The same array at the same offset is equal to itself without reading any byte, even
			// when count runs past its end.
			if (offset1 == offset2 && Object.ReferenceEquals(array1, array2))
			{
				return true;
			}

			for (int i = 0; i < count; i++)
			{
				if (array1[offset1 + i] != array2[offset2 + i])
				{
					return false;
				}
			}

			return true;
		}


		/// <summary>
		/// Readers that put the first byte in the most significant position, unlike the
		/// little-endian readers of the outer class.
		/// </summary>
		public class BigEndian
		{
			/// <summary>
			/// Returns the 16-bit signed integer taken from the supplied offset. 
			/// </summary>
			/// <param name="array">byte array</param>
			/// <param name="startIndex">start index</param>
			/// <returns>16-bit signed integer taken from the supplied offset</returns>
			public static Int16 GetInt16At(byte[] array, int startIndex)
			{
				return (Int16) GetUInt16At(array, startIndex);
			}

			/// <summary>
			/// Returns the 16-bit unsigned integer taken from the supplied offset. 
			/// </summary>
			/// <param name="array">byte array</param>
			/// <param name="startIndex">start index</param>
			/// <returns>16-bit unsigned integer taken from the supplied offset</returns>
			public static UInt16 GetUInt16At(byte[] array, int startIndex)
			{
				UInt16 value = 0;

				// Reading stops at the array end, so bytes past it read as zero; { 0x12 } at index
				// 0 gives 0x1200.
				int endIndex = Math.Min(startIndex + SizeOfUInt16, array.Length);

				// Starts at the top byte of the word: 8 bits for a 16-bit value, 24 for a 32-bit
				// one.
				int shiftBits = ((SizeOfUInt16 - 1) * 8);
				for (int i = startIndex; i < endIndex; i++)
				{
					value |= (UInt16)(array[i] << shiftBits);
					shiftBits -= 8;
				}

				return value;
			}

			/// <summary>
			/// Returns the 32-bit signed integer taken from the supplied offset. 
			/// </summary>
			/// <param name="array">byte array</param>
			/// <param name="startIndex">start index</param>
			/// <returns>32-bit signed integer taken from the supplied offset</returns>
			public static Int32 GetInt32At(byte[] array, int startIndex)
			{
				// Reinterprets the bits without an overflow check, so 0xFFFFFFFF becomes -1.
				return (Int32) GetUInt32At(array, startIndex);
			}

			/// <summary>
			/// Returns the 32-bit unsigned integer taken from the supplied offset. 
			/// </summary>
			/// <param name="array">byte array</param>
			/// <param name="startIndex">start index</param>
			/// <returns>32-bit unsigned integer taken from the supplied offset</returns>
			public static UInt32 GetUInt32At(byte[] array, int startIndex)
			{
				UInt32 value = 0;

				// As with the 16-bit reader, a short tail leaves the low bytes zero: { 0x01, 0x02
				// } gives 0x01020000.
				int endIndex = Math.Min(startIndex + SizeOfUInt32, array.Length);

				int shiftBits = ((SizeOfUInt32 - 1) * 8); 
				for (int i = startIndex; i < endIndex; i++)
				{
					value |= (UInt32)array[i] << shiftBits;
					shiftBits -= 8;
				}

				return value;
			}
		}

		/// <summary>
		/// Returns the 16-bit signed integer taken from the supplied offset. 
		/// </summary>
		/// <param name="array">byte array</param>
		/// <param name="startIndex">start index</param>
		/// <returns>16-bit signed integer taken from the supplied offset</returns>
		public static Int16 GetInt16At(byte[] array, int startIndex)
		{
			// Reinterprets the bits, so 0xFFFF becomes -1.
			return (Int16) GetUInt16At(array, startIndex);
		}

		/// <summary>
		/// Returns the 16-bit unsigned integer taken from the supplied offset. 
		/// </summary>
		/// <param name="array">byte array</param>
		/// <param name="startIndex">start index</param>
		/// <returns>16-bit unsigned integer taken from the supplied offset</returns>
		public static UInt16 GetUInt16At(byte[] array, int startIndex)
		{
			UInt16 value = 0;
			// Reading stops at the array end, so missing high bytes read as zero: { 0x34, 0x12 }
			// gives 0x1234 and { 0x34 } gives 0x0034.
			int endIndex = Math.Min(startIndex + SizeOfUInt16, array.Length);

			for (int i = startIndex; i < endIndex; i++)
			{
				value |= (UInt16)(array[i] << (i - startIndex)*8);
			}

			return value;
		}

		/// <summary>
		/// Returns the 32-bit signed integer taken from the supplied offset. 
		/// </summary>
		/// <param name="array">byte array</param>
		/// <param name="startIndex">start index</param>
		/// <returns>32-bit signed integer taken from the supplied offset</returns>
		public static Int32 GetInt32At(byte[] array, int startIndex)
		{
			return (Int32) GetUInt32At(array, startIndex);
		}

		/// <summary>
		/// Returns the 32-bit unsigned integer taken from the supplied offset. 
		/// </summary>
		/// <param name="array">byte array</param>
		/// <param name="startIndex">start index</param>
		/// <returns>32-bit unsigned integer taken from the supplied offset</returns>
		public static UInt32 GetUInt32At(byte[] array, int startIndex)
		{
			UInt32 value = 0;
			// Least significant byte first: { 0x78, 0x56, 0x34, 0x12 } gives 0x12345678.
			int endIndex = Math.Min(startIndex + SizeOfUInt32, array.Length);

			for (int i = startIndex; i < endIndex; i++)
			{
				value |= (UInt32) array[i] << ((i - startIndex) * 8);
			}

			return value;
		}

		/// <summary>
		/// Indicates whether the elements of two arrays are equal.
		/// </summary>
		/// <param name="array1">first array</param>
		/// <param name="array2">second array</param>
		/// <returns>true if both array contain equal elements, false otherwise</returns>
		public static bool AreEqual(Array array1, Array array2)
		{
			// Also covers two nulls, which are therefore equal.
			if (Object.ReferenceEquals(array1, array2))
			{
				return true;
			}
			else if (array1 == null || array2 == null)
			{
				return false;
			}
			else if (array1.Length != array2.Length)
			{
				return false;
			}

			for (int i = 0; i < array1.Length; i ++)
			{
				// Compares elements with Equals on the boxed values, so a null element in the
				// first array throws.
				if (!(array1.GetValue(i).Equals(array2.GetValue(i))))
				{
					return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// Opposite of ArrayServices.AreEqual
		/// </summary>
		public static bool AreNotEqual(Array array1, Array array2)
		{
			return !AreEqual(array1, array2);
		}

		/// <summary>
		/// Swaps elements i and j in the array.
		/// </summary>
		/// <param name="a">array</param>
		/// <param name="i">first element</param>
		/// <param name="j">second element</param>
		public static void Swap(Array a, int i, int j)
		{
			object t = a.GetValue(i);
			a.SetValue(a.GetValue(j), i);
			a.SetValue(t, j);
		}

		///<summary>
		/// Shuffles the array pseudo-randomly.
		///</summary>
		/// <param name="array">array</param>
		///<param name="randomGenerator">random generator</param>
		public static void Shuffle(Array array, IRandomGenerator randomGenerator)
		{
			// Indices are one-based here; the chosen index is taken from i upward and both are
			// shifted back by one for Swap.
			for (int i = 1; i <= array.Length; i ++)
			{
				int index = randomGenerator.Next(i, array.Length);
				Swap(array, i-1, index-1);
			}
		}
	}
}
