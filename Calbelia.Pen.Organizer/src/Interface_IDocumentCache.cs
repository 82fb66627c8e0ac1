/*
 * Declares a bounded, disposable document cache. It reports a maximum and a current size, offers
 * add, remove and clear, and raises events carrying each document it registers or unregisters.
 */
namespace Calbelia.Pen.Organizer
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	using Calbelia.Collections;
	using Calbelia.Runtime;
	using Calbelia.Diagnostics;
	using Calbelia.Diagnostics.Log;

	using Calbelia.Resources;


	using Calbelia.Pen.Ink.HandwrittenData;
	using Calbelia.Pen.Ink.Sdk;
	using IDocument = Calbelia.Pen.Ink.HandwrittenData.IDocument;

	/// <summary>
	/// One delegate shared by both cache events, carrying only the affected document.
	/// </summary>
	public delegate void DocumentHandler( IDocument document );

	public interface IDocumentCache : IDisposable
	{
		event DocumentHandler DocumentRegistered;
		event DocumentHandler DocumentUnregistered;

		#region Properties

		int MaxSize
		{
			get;
		}

		int Count
		{
			get;
		}
		#endregion

		#region Methods
		void Clear();
		void AddDocument( IDocument document );
		void RemoveDocument( IDocument document );
		#endregion
	}
}
