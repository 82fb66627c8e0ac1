/*
 * Error callbacks for lexicon import return a DialogResult, and ImportMessage lists four failure
 * kinds numbered from zero.
 */
using System;
using System.Windows.Forms;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	public delegate DialogResult ErrorImportEventHandler(Object sender, ErrorImportEventArgs e);

	public enum ImportMessage : uint
	{
		ErrorConnecting = 0,
		ErrorAddingWordsToLexicon = 1,
		ErrorAccessingAddressBooks = 2,
		ErrorAccessingDictionary = 3
	}
}
