using System;
using System.ComponentModel;
using System.Globalization;

namespace Calbelia.Pen.DocumentProperties
{
  /// <summary>
  /// Allows to convert the DateTime structure to or from string.
  /// </summary>
  public class DateTimeTypeConverter : TypeConverter
  {
    public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
    {
        if (sourceType ==typeof(string)) 
					return true; 

        return base.CanConvertFrom(context, sourceType);
    }


    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destinationType)
    {
        if (destinationType == typeof(string)) 
        {
          DateTime dateTime;

          // MinValue and MaxValue stand for undefined and are shown as an empty string.
          if(val.GetType() == typeof (System.DateTime))
          {
            dateTime = (System.DateTime)val;
            return 
              (dateTime != System.DateTime.MinValue && dateTime != System.DateTime.MaxValue)?
							dateTime.ToString("G"):
							string.Empty;
          }

          // A string is echoed back only if it parses as a general date and time in the given
          // culture.
          if(val.GetType() == typeof (string))
          {
            dateTime = (System.DateTime)ConvertFrom(context, culture, val);
            
            // The converter was unable to parse the value or
            // the proposed value is equal to one of the "undefined" constant
            // which are DateTime.MinValue and DateTime.MaxValue. In any case
            // the string representation must be an empty string.
            return 
              (dateTime != System.DateTime.MinValue && dateTime != System.DateTime.MaxValue)?
              val:
              string.Empty;
          }

          return base.ConvertTo(context, culture, val, destinationType);
        }

        return base.ConvertTo(context, culture, val, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
    {     
      if(val.GetType() == typeof (string))
      {
        // Converts from datetime string and locks the converter in User DateTime string format
        DateTime dt;
        try
        {
          // The "G" pattern uses the culture's short date plus long time, so text must match that
          // form exactly, e.g. 3/5/2024 2:07:09 PM in en-US.
          dt = DateTime.ParseExact((string) val, "G", culture);
        }
        catch 
        {
          // The datetime could not be converter.
          dt = DateTime.MinValue;
        }
  
		    // A parse failure returns MinValue rather than throwing, so an invalid entry reads as
		    // undefined.
		    return dt;
      }
      
      return base.ConvertFrom(context, culture, val);
    }
  }
}
