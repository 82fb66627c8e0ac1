using System;
using System.Collections;
using Calbelia.Pen.Ink.HandwrittenData.Extensions;

using Calbelia.ExtensionInterface;
using Calbelia.Exceptions;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This interface manages a collection of layers.
	/// </summary>
	public interface ILayerList : IAdaptable, IEnumerable, ICloneable
	{
		/// <value>Gets the count of layers.</value>
		int		Count {get;}

		/// <value>Gets the layer at a given index.</value>
		/// <param name="index">Index of layer to get</param>
		ILayer	this[int index] {get;}

		/// <value>Gets the last layer.</value>
		ILayer	Last {get;}

		/// <value>Gets the layer which has a given download id.</value>
		/// <param name="downloadId">Download ID of layer to find</param>
		ILayer		GetFromDownloadId(int downloadId);


		/// <summary>Returns the content in an array.</summary>
		ILayer[]	ToArray();

		/// <summary>Adds a layer.</summary>
		int		Add(ILayer layer);

		/// <summary>Clears the layer list.</summary>
		void		Clear();
	}
}
