/*
 * Exposes an application's lexicons by id or as a whole, and the serializable variant adds import,
 * filling, abort and callbacks.
 */
using System;
using Calbelia.Lexicons;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	public interface ILexiconsAppWrapper: IApplicationWrapper
	{
		void Dispose();
		LexiconId[] LexiconIds
		{
			get;
		}
		ILexicon GetLexicon(LexiconId id);
		ILexicon[] Lexicons
		{
			get;
		}
	}

	/// <summary>
	/// Import events and errors are reported through the two settable handler properties.
	/// </summary>
	public interface ISerializableLexiconsAppWrapper: ILexiconsAppWrapper,
		IApplicationWrapper
	{
		void ImportLexicons();
		void ImportLexicon(LexiconId id);
		void AbortImport();
		void FillLexicons();
		void FillLexicon(LexiconId id);

		ImportEventHandler ImportHandler
		{
			get;
			set;
		}

		ErrorImportEventHandler ErrorImportHandler
		{
			get;
			set;
		}

		DateTime LexiconsLastImportTime
		{
			get;
		}
	}
}
