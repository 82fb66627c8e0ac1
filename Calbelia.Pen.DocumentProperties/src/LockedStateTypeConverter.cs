/*
 * Converts the locked state to and from the localized texts for locked, not locked and partially
 * locked. A property grid is offered only the first two as choices.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>Shows the locked state as "Locked" / "Not locked" (and "Partially locked").</summary>
	public class LockedStateTypeConverter : EnumConverter
	{
		/// <summary>
		/// Partially is left out of the standard values, so it can be displayed and parsed but not
		/// picked from the list.
		/// </summary>
		readonly ArrayList m_values = new ArrayList(new LockedStateType[] { LockedStateType.False, LockedStateType.True });

		public LockedStateTypeConverter() : base(typeof(LockedStateType))
		{
		}

		private static string Text(LockedStateType state)
		{
			switch (state)
			{
				case LockedStateType.True: return Resources.Manager.GetString("IsLocked");
				case LockedStateType.Partially: return Resources.Manager.GetString("IsPartiallyLocked");
				// Every state other than True and Partially, False included, shows as not locked.
				default: return Resources.Manager.GetString("IsNotLocked");
			}
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destinationType)
		{
			if (destinationType == typeof(string) && val is LockedStateType)
				return Text((LockedStateType)val);
			return base.ConvertTo(context, culture, val, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object val)
		{
			if (val is string)
			{
				// Compares the text exactly against each state's localized text, in enum order,
				// and returns the first match; a string that matches none falls to the
				// EnumConverter.
				foreach (LockedStateType state in Enum.GetValues(typeof(LockedStateType)))
					if (Text(state) == (string)val)
						return state;
			}
			return base.ConvertFrom(context, culture, val);
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new TypeConverter.StandardValuesCollection(m_values);
		}
	}
}
