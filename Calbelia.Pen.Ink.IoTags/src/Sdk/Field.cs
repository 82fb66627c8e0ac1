using System;
using Calbelia.ExtensionInterface;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.Ink.Sdk
{
	/// <summary>
	/// Field container.
	/// Contained by <see cref="Header"/> object.
	/// </summary>
	[Serializable]
	internal sealed class Field : AdaptableObject, IField
	{
		private IoTags.Field m_baseField;

		/// <summary>
		/// Adapter exposing an IoTags field through the Sdk interface; every value is read live
		/// from the base field.
		/// </summary>
		private Field()
		{}
		public Field (IoTags.Field baseField) : this()
		{
			m_baseField = baseField;
		}
		#region Debug
		static Log	t	= new Log();
		#endregion

		#region Implementation of the IField interface
		/// <summary>
		/// Identifier, used to retrieved the type of the parameter.
		/// Defined in IoTags.xml file.
		/// </summary>
		public string Id
		{
			get
			{
				return m_baseField.Id;
			}
		}

		/// <summary>
		/// Field type, such as email, dateRelative, dateAbsolute...
		/// Defined in IoTags.xml file.
		/// </summary>
		public string Type
		{
			get
			{
				return m_baseField.Type;
			}
		}

		public string Description
		{
			get
			{
				return m_baseField.Description;
			}
		}

		public string Text
		{
			get
			{
				return m_baseField.Text;
			}
		}

		/// <summary>
		/// Strokes in the field.
		/// </summary>
		public IStroke[] Strokes
		{
			get
			{
				// Base Strokes is read on every iteration; if it builds a new array each time this
				// does repeated work.
				IStroke[] sdkStrokes = new IStroke[m_baseField.Strokes.Length];
				for (int i = 0; i < m_baseField.Strokes.Length; i++)
				{
					Calbelia.ExtensionInterface.IAdaptable adaptable = m_baseField.Strokes[i];
					// Strokes without an Sdk adapter appear as null entries instead of being
					// skipped.
					sdkStrokes[i] = (IStroke) adaptable.GetAdapter(typeof(IStroke));
				}
				return sdkStrokes;
			}
		}
		#endregion

		#region Accessor
		public IoTags.Field BaseField
		{
			get
			{
				return m_baseField;
			}
		}
		#endregion Accessor
	} // class Field
} // namespace Calbelia.Pen.Ink.Sdk
