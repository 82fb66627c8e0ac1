using System;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	// ****************************************************************************************
	/// <summary>
	/// Hold recognition results
	/// </summary>
	[Serializable]
	internal sealed class RecognitionCandidate : AdaptableObject, IRecognitionCandidate
	{
		// ************************************************************************************
		// * Constants
		// ************************************************************************************
		#region Constants
		/// <summary>
		/// Maximum number of candidates.
		/// </summary>
		public const int MaxNumber = 3;
		#endregion Constants

		// ************************************************************************************
		// * Ctor / Initialization
		// ************************************************************************************
		#region Ctor / Initialization
		static RecognitionCandidate()
		{
			// This registers the factory both for this type and for the Sdk type of the same name,
			// so both can be adapted through the same factory.
			IAdapterManager manager = Platform.AdapterManager;
			IAdapterFactory factory = new RecognitionCandidateAdapterFactory();

			manager.RegisterAdapters(factory, typeof (RecognitionCandidate));
			manager.RegisterAdapters(factory, typeof (Calbelia.Pen.Ink.Sdk.RecognitionCandidate));
		}

		/// <summary>
		/// Default constructor. Hidden here to allow clonning.
		/// </summary>
		private RecognitionCandidate()
		{
			// Uses the properties so that the values are set, and the public constructor then
			// overwrites them through the fields.
			Text = String.Empty;
			Confidence = 0.0f;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="text">The text for the candidate.</param>
		/// <param name="confidence">The confidence level for the candidate.</param>
		public RecognitionCandidate(string text, float confidence) : this()
		{
			// The text is not checked, so it may be null; ToString then shows it as empty.
			m_text = text;
			m_confidence = confidence;
		}
		#endregion Ctor / Initialization

		// ************************************************************************************
		// * Properties
		// ************************************************************************************
		#region Properties

		/// <summary/>
		public RecognitionCandidate Clone()
		{
			return (RecognitionCandidate) ((ICloneable)this).Clone();
		}

		/// <summary/>
		object ICloneable.Clone()
		{
			// The copy is shallow but independent, since it holds only a string and a float.
			return new RecognitionCandidate(Text, Confidence);
		}

		/// <summary>
		/// Gets the text of the recognition candidate.
		/// </summary>
		public string Text 
		{ 
			get { return m_text; }
			set { m_text = value; }
		}

		/// <summary>
		/// Gets the confidence level of the recognition candidate.
		/// </summary>
		public float Confidence 
		{
			get { return m_confidence; }
			set { m_confidence = value; }
		}
		#endregion Properties

		// ************************************************************************************
		// * Operators
		// ************************************************************************************
		#region Operators

		// ************************************************************************************
		/// <summary>
		/// Returns a string representation of the RecognitionCandidate instance.
		/// </summary>
		/// <returns>The string representation.</returns>
		public override string ToString()
		{
			// The confidence is formatted with the current culture, so the decimal separator may
			// vary.
			return String.Format("(Text={0}, Confidence={1})", Text, Confidence);
		}
		#endregion Operators

		// ************************************************************************************
		// * Member Data / Accessor
		// ************************************************************************************
		#region Member Data

		private string m_text;
		/// <summary>
		/// The range of the confidence value is not checked here.
		/// </summary>
		private float m_confidence;
		#endregion Member Data
	}
}
