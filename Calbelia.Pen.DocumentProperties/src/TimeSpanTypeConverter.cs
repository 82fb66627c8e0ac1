/*
 * Converts a TimeSpan by adding it to today's midnight and formatting the result as a short time.
 * It parses text back to a time of day.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>Shows a time of day (a TimeSpan from midnight) in the culture's short time format.</summary>
	public class TimeSpanTypeConverter : TimeSpanConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destinationType)
		{
			// A span of a day or more wraps around. For example, 25 hours shows as one o'clock,
			// and parsing that text gives back just 1 hour.
			if (destinationType == typeof(string) && val is TimeSpan)
				return DateTime.Today.Add((TimeSpan)val).ToString("t", culture);
			return base.ConvertTo(context, culture, val, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
		{
			if (val is string)
				return DateTime.Parse((string)val, culture).TimeOfDay;
			return base.ConvertFrom(context, culture, val);
		}
	}
}
