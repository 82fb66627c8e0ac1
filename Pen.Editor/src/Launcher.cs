/*
 * Starts the editor process: it initializes settings, may attach a debugger, registers the editor,
 * then returns the exit code of EditorComponent.Main. Any exception is logged and gives -1.
 */
using System;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Pen.Editor
{
	class Launcher
	{
		[NonSerialized]
		private static Log Log = new Log();

		[STAThread]
		static int Main(string[] args)
		{
			try
			{
				Settings.Initialize();
				Calbelia.Diagnostics.AttachDebugger.Attach(Configuration.AttachDebugger, "Editor");
				Log.LogMethodEntry(args);
				Calbelia.Pen.Configuration.RegisterEditor(false);
				return EditorComponent.Main(args);
			}
			catch (Exception e)
			{
				Log.Error(e);
				return -1;
			}
			finally
			{
				Log.LogMethodEnd();
			}
		}

	}
}
