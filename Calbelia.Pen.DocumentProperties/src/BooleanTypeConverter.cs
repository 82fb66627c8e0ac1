/*
 * Shows the two BooleanType values in a property grid as localized lock-state text, mapping True
 * to the "IsLocked" resource string and False to "IsNotLocked", and maps that text back. Strings
 * are accepted as input so that typed or picked text goes through ConvertFrom.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace Calbelia.Pen.DocumentProperties
{
  public class BooleanTypeConverter : EnumConverter
  {
    /// <summary>
    /// Standard values in the order False, True; GetStandardValues returns them in this order
    /// without sorting.
    /// </summary>
    readonly ArrayList m_values = new ArrayList(new BooleanType[] {BooleanType.False
                                                                    ,BooleanType.True});
    
    public BooleanTypeConverter():base(typeof(BooleanType))
    {}

    public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
    {
        if (sourceType ==typeof(string))
        { 
          return true; 
        }
        return base.CanConvertFrom(context, sourceType);
    }


    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destinationType)
    {
        if (destinationType == typeof(string))
        { 
          // Only a real BooleanType gets the lock-state text; any other value type goes to the
          // base enum conversion.
          if(val.GetType() == typeof (BooleanType))
          {
            if((BooleanType)val == BooleanType.True)
            {
              return Resources.Manager.GetString("IsLocked");
            }
            return Resources.Manager.GetString("IsNotLocked");
          }
          return base.ConvertTo(context, culture, val, destinationType);
        }
        return base.ConvertTo(context, culture, val, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
    {     
      if(val.GetType() == typeof (string))
      {
        // Exact, case-sensitive match against the "IsLocked" text gives True (1); any other
        // string, including "IsNotLocked" or an empty string, gives False (0).
        return (BooleanType)(((string)val == Resources.Manager.GetString("IsLocked"))?1:0);
      }
      return base.ConvertFrom(context, culture, val);
    }
    

    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      return new TypeConverter.StandardValuesCollection(m_values);
    }
  }
}
