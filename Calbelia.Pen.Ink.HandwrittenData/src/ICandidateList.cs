using System;
using System.Collections;

using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Manage a collection of IRecognitionCandidate
	/// </summary>
	public interface ICandidateList : IAdaptable, IEnumerable, ICloneable
	{
		/// <value>Gets the number of candidates.</value>
		int		Count {get;}

		/// <value>Gets a candidate at position index in the list.</value>
		/// <param name="index">candidate index to find</param>
		IRecognitionCandidate	this[int index] {get;}

		/// <summary>Returns the content in an array.</summary>
		IRecognitionCandidate[]	ToArray();

		/// <summary>Add a candidate to this list.</summary>
		int		Add(IRecognitionCandidate candidate);

		/// <summary>Checks if a given candidate is in this list.</summary>
		bool	Contains(IRecognitionCandidate candidate);

		/// <summary>Returns the index of a given candidate.</summary>
		int		IndexOf(IRecognitionCandidate candidate);

		/// <summary>Insert a candidate at a given index.</summary>
		void	Insert(int index, IRecognitionCandidate candidate);

		/// <summary>Removes a candidate from this list.</summary>
		void	Remove(IRecognitionCandidate candidate);

		/// <summary>Removes a candidate from this list.</summary>
		void	RemoveAt(int index);

		/// <summary>Clear this list.</summary>
		void	Clear();
	}
}
