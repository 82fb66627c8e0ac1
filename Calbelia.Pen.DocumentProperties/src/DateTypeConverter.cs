using System;
using System.ComponentModel;
using System.Globalization;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>
	/// Allows to convert date (not including time) to string and vice-versa.
	/// </summary>
	public class DateTypeConverter : TypeConverter
	{
		public DateTypeConverter()
		{ 
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
		{
			return sourceType == typeof (string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destinationType)
		{
			// MinValue and MaxValue are both shown as empty text; a real date loses its time part.
			if (destinationType == typeof(string))
				if(val.GetType() == typeof (DateTime))
					return 
						((System.DateTime)val == System.DateTime.MinValue || (System.DateTime)val == System.DateTime.MaxValue)?
						string.Empty:
						((System.DateTime) val).ToShortDateString();

			return base.ConvertTo(context, culture, val, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
		{
			if (val.GetType() == typeof (string))
			{           
				// Converts from date string and locks the converter in User short date string format
				DateTimeFormatInfo dtformat = culture.DateTimeFormat;
				string dateFormat = dtformat.ShortDatePattern;               
				DateTime dt;
				try
				{
					// Only the culture's exact short date pattern is accepted; a failed parse
					// yields MinValue, which reads as undefined.
					dt = DateTime.ParseExact((string) val, dateFormat, culture);
				}
				catch 
				{
					// The datetime could not be converter.
					dt = DateTime.MinValue;
				}

				return dt;
			}

			return base.ConvertFrom(context, culture, val);
		}
	}
}
