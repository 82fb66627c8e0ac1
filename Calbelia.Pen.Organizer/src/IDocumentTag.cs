/*
 * Describes an internal tag that pairs a document with a last-write time and arbitrary data.
 */
namespace Calbelia.Pen.Organizer
{
	using System;

	using Calbelia.Pen.Ink.HandwrittenData;

	interface IDocumentTag
	{
		IDocument Document
		{
			get;
		}

		DateTime LastWriteTime
		{
			get;
		}

		object Data
		{
			get;
		}
	}
}
