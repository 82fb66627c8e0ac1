using System;

using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Recognition candidate.
	/// </summary>
	public interface IRecognitionCandidate : IAdaptable, ICloneable
	{
		/// <summary>Gets or sets the confidence of the candidate.</summary>
		float		Confidence {get; set;}

		/// <summary>Gets or sets the recognized text.</summary>
		string		Text {get; set;}
	}
}
