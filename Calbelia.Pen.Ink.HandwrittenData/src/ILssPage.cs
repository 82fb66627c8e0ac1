using System;

using Calbelia.ExtensionInterface;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// ILssPage.
	/// </summary>
	public interface ILssPage : IAdaptable, ICloneable
	{
		/// <summary>Gets Lss._pageNum.</summary>
		string	PageNum {get;}
		
		/// <summary>
		/// Updates each stroke's internal layer downloadId
		/// with its parent area's lss ICR results from its DownloadId attribute
		/// </summary>
		void                            UpdateWithIcrResults();
	}
}
