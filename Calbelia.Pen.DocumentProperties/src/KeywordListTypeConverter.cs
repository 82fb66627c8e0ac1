/*
 * Converts a keyword StringSet to text with StringSet's own ToString, and reads text back into a
 * StringSet by splitting it on commas.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Calbelia.Collections;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>Shows a keyword list as its keywords separated by commas, and reads it back.</summary>
	public class KeywordListTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destinationType)
		{
			if (destinationType == typeof(string) && val is StringSet)
				return ((StringSet)val).ToString();
			return base.ConvertTo(context, culture, val, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
		{
			if (val is string)
			{
				StringSet keywords = new StringSet();
				// Each piece is trimmed and empty pieces are dropped. For example, "red, ,blue,"
				// gives the two keywords red and blue, a string without commas gives one keyword,
				// and an empty string gives none.
				foreach (string keyword in ((string)val).Split(','))
					if (keyword.Trim().Length > 0)
						keywords.Add(keyword.Trim());
				return keywords;
			}
			return base.ConvertFrom(context, culture, val);
		}
	}
}
