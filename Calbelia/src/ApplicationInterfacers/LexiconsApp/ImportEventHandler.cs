/*
 * Callback signature for lexicon import events carrying ImportEventArgs.
 */
using System;

namespace Calbelia.ApplicationInterfacers.LexiconsApp
{
	public delegate void ImportEventHandler(Object sender, ImportEventArgs e);
}
