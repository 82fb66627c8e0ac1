/*
 * Wraps an IoTags.Header behind the SDK IHeader interface. Each read of Fields or Strokes builds a
 * fresh array from the base header. Every element is turned into its SDK counterpart through
 * GetAdapter. BaseHeader hands back the wrapped object for code that needs the IoTags side.
 */
using System;
using Calbelia.ExtensionInterface;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.Ink.Sdk
{
	/// <summary>
	/// Header container.
	/// </summary>
	[Serializable]
	internal sealed class Header : AdaptableObject, IHeader
	{
		private IoTags.Header m_baseHeader;

		private Header()
		{}
		public Header (IoTags.Header baseHeader) : this()
		{
			m_baseHeader = baseHeader;
		}
		#region Debug
		static Log	t	= new Log();
		#endregion

		#region Implementation of the IHeader interface
		/// <summary>
		/// Fields of the header.
		/// </summary>
		public IField[] Fields
		{
			get
			{
				// The array length is taken from the base field count. Each slot is then filled by
				// index.
				IField[] sdkFields = new IField[m_baseHeader.Fields.Length];
				for (int i = 0; i < m_baseHeader.Fields.Length; i++)
				{
					// Each base field is asked for its IField adapter. What comes back depends on
					// the adapters registered for its type.
					sdkFields[i] = (IField) m_baseHeader.Fields[i].GetAdapter(typeof(IField));
				}
				return sdkFields;
			}
		}

		/// <summary>
		/// Strokes of the header.
		/// </summary>
		public IStroke[] Strokes
		{
			get
			{
				// Strokes use the same per-element adapter conversion as fields. The base array is
				// read again on each loop pass.
				IStroke[] sdkStrokes = new IStroke[m_baseHeader.Strokes.Length];
				for (int i = 0; i < m_baseHeader.Strokes.Length; i++)
				{
					Calbelia.ExtensionInterface.IAdaptable adaptable = m_baseHeader.Strokes[i];
					sdkStrokes[i] = (IStroke) adaptable.GetAdapter(typeof(IStroke));
				}
				return sdkStrokes;
			}
		}
		#endregion

		#region Accessor
		public IoTags.Header BaseHeader
		{
			get
			{
				return m_baseHeader;
			}
		}
		#endregion
	} // class Header
} // namespace Calbelia.Pen.Ink.Sdk
