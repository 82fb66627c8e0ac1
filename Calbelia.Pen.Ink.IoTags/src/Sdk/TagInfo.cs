/*
 * Wraps an IoTags.TagInfo behind the SDK ITagInfo interface. No header or body wrappers are cached
 * here. Each access asks the base object's Header or Body for its SDK adapter. IoTags.TagInfo's
 * static constructor registers a TagInfoAdapterFactory for both TagInfo types.
 */
using System;
using Calbelia.ExtensionInterface;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.Ink.Sdk
{
	/// <summary>
	/// Tag information
	/// </summary>
	[Serializable]
	internal sealed class TagInfo : AdaptableObject, ITagInfo
	{
		private IoTags.TagInfo m_baseTagInfo;

		private TagInfo()
		{}
		public TagInfo (IoTags.TagInfo baseTagInfo) : this()
		{
			m_baseTagInfo = baseTagInfo;
		}
		#region Debug
		static Log	t	= new Log();
		#endregion

		#region Implementation of the ITagInfo interface
		/// <summary>
		/// Tag header.
		/// </summary>
		public IHeader	Header
		{
			get
			{
				// A fresh adapter lookup runs on every read of this property.
				return (IHeader)m_baseTagInfo.Header.GetAdapter(typeof(IHeader));
			}
		}

		/// <summary>
		/// Tag body.
		/// </summary>
		public IBody	Body
		{
			get
			{
				return (IBody)m_baseTagInfo.Body.GetAdapter(typeof(IBody));
			}
		}
		#endregion

		#region Accessor
		public	IoTags.TagInfo	BaseTagInfo
		{
			get
			{
				return m_baseTagInfo;
			}
		}
		#endregion
	} // class TagInfo
} // namespace Calbelia.Pen.Ink.Sdk
