namespace Calbelia.CommandManagement
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Calbelia.CommandManagement.Events;
	using Calbelia.Diagnostics;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.Diagnostics.Log;

	internal delegate void ExecuteDelegate(object sender, EventArgs args);
		/// <summary>
        /// Encapsulates all data necessary to invoke a command "method".
		/// </summary>
	public interface ICommandInvocationContext
	{
		Object ControlInstance { get; set; }
		AbstractEvents EventType { get; }

		/// <summary>
		/// Each takes the command's Runnable value; the manager ORs the results over all contexts
		/// of a control.
		/// </summary>
		bool Visible(bool commandRunnable);
		bool Enabled(bool commandRunnable);
		bool Marked(bool commandRunnable);
		bool AllowDrop(bool commandRunnable);

		// -- Drag / Drop interface --

		DragDropEffects DragEnter(object sender, DragEventArgs e);

		DragDropEffects DragOver(object sender, DragEventArgs e);

		void DragLeave(object sender, EventArgs e);

		/// <summary>
		/// Executes the command method.
		/// </summary>
		bool Activated(object sender, System.EventArgs args);

		object CommandArgs { get; }

		// Rarely used or specified properties below.
		object ToolTipTarget { get; }

		/// <summary>
		/// When this is null for an enabled context, the command's ToolTip is used.
		/// </summary>
		string ToolTip { get; }

		/// <summary>
		/// For an enabled context, the manager uses the command's Text when this is null.
		/// </summary>
		string Text             { get; }    // NULL means "no text update"

		// AbstractCommand properties are used when this is null.
		string DefaultText      { get; }

		/// <summary>
		/// NO_IMAGE (-1) leaves the image unchanged.
		/// </summary>
		int ImageIndex { get; }

		int DefaultImageIndex { get; }

		/// <summary>
		/// Color.Empty leaves the colour unchanged.
		/// </summary>
		Color Color { get; }

		Color DefaultColor  { get; }
	}
}
