/*
 * Wraps an IoTags.Body so that it can be handed out through the SDK IBody interface. Stroke reads
 * convert each base stroke to its SDK IStroke adapter. Text and BaseBody pass straight through to
 * the wrapped body.
 */
using System;
using Calbelia.ExtensionInterface;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.Ink.Sdk
{
	/// <summary>
	/// Body container.
	/// </summary>
	[Serializable]
	internal sealed class Body : AdaptableObject, IBody
	{
		private IoTags.Body m_baseBody;

		private Body()
		{}
		public Body (IoTags.Body baseBody) : this()
		{
			m_baseBody = baseBody;
		}

		#region Debug
		static Log	t	= new Log();
		#endregion

		#region Implementation of the IBody interface
		/// <summary>
		/// Strokes of the body.
		/// </summary>
		public  IStroke[]	Strokes
		{
			get
			{
				// A new array is built on every read, sized to the base stroke count. Callers
				// never share or alter the base list through it.
				IStroke[] sdkStrokes = new IStroke[m_baseBody.Strokes.Length];
				for (int i = 0; i < m_baseBody.Strokes.Length; i++)
				{
					Calbelia.ExtensionInterface.IAdaptable adaptable = m_baseBody.Strokes[i];
					// Each base stroke is asked for its IStroke adapter. The cast throws if the
					// adapter that comes back is not an IStroke.
					sdkStrokes[i] = (IStroke) adaptable.GetAdapter(typeof(IStroke));
				}
				return sdkStrokes;
			}
		}

		/// <summary>
		/// Text of the body.
		/// </summary>
		public	string	Text
		{
			get
			{
				return m_baseBody.Text;
			}
		}

		#endregion

		#region Accessor
		public IoTags.Body BaseBody
		{
			get
			{
				return m_baseBody;
			}
		}
		#endregion
	} // class Body
} // namespace Calbelia.Pen.Ink.Sdk
