using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Calbelia.CommandManagement;
using Calbelia.OS;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for CommandCopySelection.
	/// </summary>
	public class CommandCopySelection : AbstractCommand
	{
		/// <summary>
		/// Not reversible: copying never changes the page.
		/// </summary>
		private PageControl m_pageControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandCopySelection"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="pageControl">The page control.</param>
		public CommandCopySelection(string tag, PageControl pageControl) : base(tag)
		{
			m_pageControl = pageControl;
		}

        /// <summary>
        /// Gets a value indicating whether this <see cref="CommandCopySelection"/> is runnable.
        /// </summary>
        /// <value><c>true</c> if runnable; otherwise, <c>false</c>.</value>
		public override bool Runnable
		{
			get
			{
                // Unlike cut and delete, copying is allowed on read-only pages.
                if (m_pageControl.DrawingManager == null)
                {
                    return false;
                }
                return !m_pageControl.DrawingManager.Selection.IsEmpty;
			}
		}

        /// <summary>
		/// Invocation du service.
		/// </summary>
		/// <param name="sender">Emetteur du message.</param>
		/// <param name="e">Arguments de l'événement.</param>
		public override void Execute(object sender, System.EventArgs e)
		{
            // The same DraggedSelection used for drag and drop serves as the clipboard payload.
            DraggedSelection selection = new DraggedSelection(m_pageControl.DrawingManager.Selection, m_pageControl.DrawingManager.DrawingContext);
			
			Metafile emf = selection.GetMetaFile();
			
			ClipboardObject mfo = new ClipboardObject(selection, emf);
			
			// The clipboard receives both the selection object and its metafile rendering. The
			// resolution is truncated to int, so 300.7 becomes 300.
			// Under Mono the Win32 clipboard calls and the metafile bitmap of CopyMultiFormat fail;
			// the selection itself is then put on the clipboard.
			bool copied;
			try { copied = Clipboard.CopyMultiFormat(mfo, (int) Configuration.Export.ImageResolution); }
			catch (ArgumentException) { copied = false; }
			if (!copied)
				System.Windows.Forms.Clipboard.SetDataObject(new System.Windows.Forms.DataObject(typeof(DraggedSelection).FullName, selection));
		}

		/// <summary>
		/// Gets the tool tip.
		/// </summary>
		/// <value>a string</value>
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandCopySelectionToolTip");
			}
		}
	}
}
