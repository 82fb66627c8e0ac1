using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>
	/// Shows activity types by localized name and lists them sorted alphabetically in the current
	/// language.
	/// </summary>
	public class ActivityTypeConverter : EnumConverter
	{
		/// <summary>
		/// Pairs an activity with its localized name so the list can be sorted by display text.
		/// </summary>
		private class LocalizedActivity : IComparable
		{
			public ActivityType Value;
			public string Localized;
			public LocalizedActivity(ActivityType val, string localized)
			{ Value = val; Localized = localized; }
          
			public int CompareTo(object obj)
			{
				LocalizedActivity o = (LocalizedActivity)obj;
				// The default string comparison is culture sensitive, so the order follows the
				// current language.
				return Localized.CompareTo(o.Localized);
			}
		}

		/// <summary>
		/// Only these activities get a localized name; any other value falls back to the base enum
		/// text.
		/// </summary>
		// The list named an older activity set (Normal, ReferenceFax, Email, Meeting, Telephone,
		// ReferenceEmail, Unspecified); it holds the activities of ActivityType that the Resources
		// of Calbelia.Pen.Ink.HandwrittenData name (Note, EMail, Calendar and None stand for
		// Normal, Email, Meeting and Unspecified).
		readonly ArrayList Activities = new ArrayList(new ActivityType[] {
																				ActivityType.Note,
																				ActivityType.EMail,
																				ActivityType.Calendar,
																				ActivityType.ToDo,
																				ActivityType.PostIt,
																				ActivityType.None});
    
		public ActivityTypeConverter():base(typeof(ActivityType))
		{ }

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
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
				ActivityType activityType = (ActivityType)val;
				if(Activities.Contains(activityType))
				{
					return Calbelia.Pen.Ink.HandwrittenData.Resources.GetString(activityType);
				}
				return base.ConvertTo(context, culture, val, destinationType);
			}
			return base.ConvertTo(context, culture, val, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
		{     
			if(val.GetType() == typeof (string))
			{
				// Parsing from text goes through the resources' reverse lookup of the localized
				// name.
				return Calbelia.Pen.Ink.HandwrittenData.Resources.GetActivity((string)val);
			}
			
            return base.ConvertFrom(context, culture, val);
		}
        

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ArrayList localized = new ArrayList(Activities.Count);

			foreach(ActivityType activity in Activities)
			{
				localized.Add(new LocalizedActivity(activity, Calbelia.Pen.Ink.HandwrittenData.Resources.GetString(activity)));
			}

			// Sorting must happen before the values are copied out, as the grid shows them in this
			// order.
			localized.Sort();

			ActivityType[] tmp = new ActivityType[Activities.Count];

			for(int i=0; i<localized.Count; ++i)
			{
				tmp[i] = ((LocalizedActivity)localized[i]).Value;
			}

			return new TypeConverter.StandardValuesCollection(tmp);
		}
	}
}
