/*
 * Converts a LanguageType to and from its localized display name through the GetString and
 * GetLanguage lookups of the handwritten-data Resources. A property grid therefore lists and
 * accepts languages by their translated names.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>Shows a language under its localized name (the Resources of Calbelia.Pen.Ink.HandwrittenData).</summary>
	public class LanguageTypeConverter : EnumConverter
	{
		public LanguageTypeConverter() : base(typeof(LanguageType))
		{
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destinationType)
		{
			if (destinationType == typeof(string) && val is LanguageType)
				return Calbelia.Pen.Ink.HandwrittenData.Resources.GetString((LanguageType)val);
			return base.ConvertTo(context, culture, val, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
		{
			// Any string goes to GetLanguage, so that lookup decides what happens to a name it
			// does not know; values that are not strings fall to the EnumConverter.
			if (val is string)
				return Calbelia.Pen.Ink.HandwrittenData.Resources.GetLanguage((string)val);
			return base.ConvertFrom(context, culture, val);
		}
	}
}
