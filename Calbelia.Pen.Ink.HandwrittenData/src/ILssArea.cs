using System;

using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// ILssArea.
	/// </summary>
	public interface ILssArea : IAdaptable, ICloneable
	{
		/// <summary>Gets or sets IcrBoxWidth.</summary>
		float	IcrBoxWidth {get;}

		/// <summary>Gets or sets IcrBoxCount.</summary>
		int		IcrBoxCount {get;}
	}
}
