using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>
	/// Provides an implementation for supporting localization of CLR object  
	/// properties in a Windows Forms PropertyGrid control.
	/// </summary>
	public class LocalizedObject : System.ComponentModel.ICustomTypeDescriptor
	{
		/// <summary>
		/// Built once on the first GetProperties call and then returned for every later call,
		/// whatever attribute filter is passed in; the filter only shapes the first build.
		/// </summary>
		private System.ComponentModel.PropertyDescriptorCollection localizedProps;

		/// <summary>
		/// Derived class constructor
		/// </summary>
		public LocalizedObject()
		{
		}

		#region ICustomTypeDescriptor 

		/// <summary>
		/// Returns the type name of the innermost type.
		/// </summary>
		/// <returns>String containing the type name information.</returns>
		public String GetClassName()
		{
			// Passing true as noCustomTypeDesc makes TypeDescriptor read the reflected type and
			// not call back into this ICustomTypeDescriptor, which would otherwise recurse without
			// end.
			return TypeDescriptor.GetClassName(this, true);
		}

		/// <summary>
		/// Returns the custom attributes for the event specified.
		/// </summary>
		/// <returns>A custom AttributeCollection object (not a null reference).</returns>
		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		/// <summary>
		/// Returns the name of the component involved in the innermost type.
		/// </summary>
		/// <returns>String containing the component name information.</returns>
		public String GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		/// <summary>
		/// Returns the custom TypeConverter for this object.
		/// </summary>
		/// <returns>TypeConverter to use for this innermost type.</returns>
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}
		
		/// <summary>
		/// Get the custom default EventDescriptor for this object.
		/// </summary>
		/// <returns>The default event for this innermost type.</returns>
		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}
		
		/// <summary>
		/// Returns the custom default property type.
		/// </summary>
		/// <returns>The default property for this innermost type as a 
		/// PropertyDescriptor.</returns>
		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		/// <summary>
		/// Gets an editor support type for this object instance.
		/// </summary>
		/// <param name="editorBaseType">Type to search for editors.</param>
		/// <returns>Object for the innermost type.</returns>
		public Object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		/// <summary>
		/// Returns the collection of events tied to the innermost type.
		/// </summary>
		/// <param name="attributes">Filter to use as an array of attributes.
		/// </param>
		/// <returns>Custom EventDescriptorCollection object that encapsulates the
		/// list of EventDescriptor objects.</returns>
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{	
			return TypeDescriptor.GetEvents(this, attributes, true);
		}
		
		/// <summary>
		/// Returns a collection (EventDescriptorCollection) containing all
		/// of the events for this object (using a null filter).
		/// </summary>
		/// <returns>Custom EventDescriptorCollection containing the list of
		/// EventDescriptor objects.</returns>
		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}
		
		/// <summary>
		/// Provide a custom implementation to intercept the GetProperties call
		/// with an attribute array filter.
		/// </summary>
		/// <param name="attributes">An attribute array to use as a filter.</param>
		/// <returns>An array of type PropertyDescriptorCollection that contains
		/// the property descriptions for only this specified type.</returns>
		public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// Whichever GetProperties overload runs first fills the cache, so a filtered first
			// call leaves the unfiltered overload returning that same filtered set.
			if (localizedProps == null)
			{
			
			// Get a list of the properties using the core object.
			PropertyDescriptorCollection orgProps = TypeDescriptor.GetProperties(this, attributes, true);

			// Created a localized property list from the original one
			localizedProps = new PropertyDescriptorCollection(null);
		
			// For each property, get the string table, (optionally) add the property,
			//  but with the new attributes already filled in.
			foreach (PropertyDescriptor pd in orgProps)
				localizedProps.Add(new LocalizedPropertyDescriptor(pd));
			}
			// The same collection instance goes back to every caller, so anything added to or
			// removed from it changes what this object shows from then on.
			return localizedProps;
		}

		/// <summary>
		/// Get the properties using a null filter.
		/// </summary>
		/// <returns>A custom PropertyDescriptorCollection.</returns>
		public virtual PropertyDescriptorCollection GetProperties()
		{
			// Shares the cache with the filtered overload: if that one ran first, its filtered
			// result comes back here too.
			if (localizedProps == null)
			{
				// Get the unfiltered list of the properties using the core object.
				PropertyDescriptorCollection allProps = TypeDescriptor.GetProperties(this, true);

				// Wrap each of them into a localized descriptor
				localizedProps = new PropertyDescriptorCollection(null);
				// Every reflected property is wrapped, including ones marked Browsable(false); the
				// wrapper keeps the original attributes, so PropertyGrid still hides those.
				foreach (PropertyDescriptor property in allProps)
					localizedProps.Add(new LocalizedPropertyDescriptor(property));
			}
			return localizedProps;
		}
		
		/// <summary>
		/// Returns an object that contains the property described
		/// by the property descriptor specified.
		/// </summary>
		/// <param name="pd">The property descriptor to search for.</param>
		/// <returns>An Object of the type specified by the PropertyDescriptor.</returns>
		public Object GetPropertyOwner(PropertyDescriptor pd)
		{
			// All wrapped descriptors read and write their values on this object itself.
			return this;
		}

		#endregion
	}
}
