using System;
using System.Drawing;
using System.Drawing.Imaging;
using Calbelia.CommandManagement;
using Calbelia.OS;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// Summary description for CommandCutSelection.
	/// </summary>
	public class CommandCutSelection : AbstractReversibleCommand
	{
        private PageControl m_pageControl;
        /// <summary>
        /// Filled in SetUp, before Execute changes anything.
        /// </summary>
        private DrawingManager m_originalDrawingManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandCutSelection"/> class.
        /// </summary>
        /// <param name="commandName">Name of the command.</param>
        /// <param name="pageControl">The page control.</param>
        public CommandCutSelection(string commandName, PageControl pageControl) : base(commandName)
		{
			m_pageControl = pageControl;
		}

        /// <summary>
        /// Gets a value indicating whether this <see cref="CommandCutSelection"/> is runnable.
        /// </summary>
        /// <value><c>true</c> if runnable; otherwise, <c>false</c>.</value>
		public override bool Runnable
		{
			get
			{
                // Unlike copy, cutting requires an editable page.
                if (m_pageControl.DrawingManager == null || m_pageControl.IsReadOnly)
                {
                    return false;
                }
                return !m_pageControl.DrawingManager.Selection.IsEmpty;
			}
		}

        /// <summary>
		/// Configuration de la commande avec les paramètres de lancement.
		/// </summary>
		/// <param name="commandArgs">Paramètres de lancement à utiliser pour configurer la commande.</param>
		public override void SetUp(object commandArgs)
		{
            // Snapshot for Undo, taken before the clipboard copy and the deletion.
            m_originalDrawingManager = m_pageControl.DrawingManager.Clone();
		}

        /// <summary>
		/// Invocation du service.
		/// </summary>
		/// <param name="sender">Emetteur du message.</param>
		/// <param name="e">Arguments de l'événement.</param>
		public override void Execute(object sender, System.EventArgs e)
		{
            // The clipboard copy comes first so it captures the selection before DeleteSelection
            // removes it.
            DraggedSelection selection = new DraggedSelection(m_pageControl.DrawingManager.Selection, m_pageControl.DrawingManager.DrawingContext);
			
			Metafile emf = selection.GetMetaFile();
			
			ClipboardObject mfo = new ClipboardObject(selection, emf);
			
			// Under Mono the Win32 clipboard calls and the metafile bitmap of CopyMultiFormat fail;
			// the selection itself is then put on the clipboard.
			bool copied;
			try { copied = Clipboard.CopyMultiFormat(mfo, (int) Configuration.Export.ImageResolution); }
			catch (ArgumentException) { copied = false; }
			if (!copied)
				System.Windows.Forms.Clipboard.SetDataObject(new System.Windows.Forms.DataObject(typeof(DraggedSelection).FullName, selection));

            m_pageControl.DrawingManager.DeleteSelection();

            // The sync flag can only be cleared. The drawing area may be absent, in which case
            // only the sync flag changes.
            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
            IArea drawingArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
            if (drawingArea != null)
            {
                drawingArea.RecognitionDirty = true;
            }

            m_pageControl.UpdateSize();
            // render
            m_pageControl.Invalidate();
		}

		/// <summary>
		/// Gets the tool tip.
		/// </summary>
		/// <value>a string</value>
		public override string ToolTip
		{
			get
			{
				return Resources.Manager.GetString("CommandCutSelectionToolTip");
			}
		}

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>a string</value>
		public override string Description
		{
			get
			{
				return Resources.Manager.GetString("CommandCutSelectionDescription");
			}
		}

		/// <summary>
		/// Traitement de la commande de retour arrière.
		/// </summary>
		public override void Undo()
		{
			// Undo restores the page but leaves the clipboard content in place.
			m_pageControl.DrawingManager = m_originalDrawingManager;
            m_pageControl.UpdateSize();
			// render
            m_pageControl.Invalidate();
		}

		/// <summary>
		/// Traitement de la commande de rejeu.
		/// </summary>
		public override void Redo()
		{
            // Redo does not touch the clipboard; it deletes whatever the current manager has
            // selected.
            m_pageControl.DrawingManager.DeleteSelection();

            m_pageControl.DrawingManager.GraphicsPage.Page.Synchronizable &= Configuration.PageEditor.AllowEditedFileUpdate;
            IArea drawingArea = m_pageControl.DrawingManager.GraphicsPage.Page.Areas.Drawing;
            if (drawingArea != null)
            {
                drawingArea.RecognitionDirty = true;
            }

            m_pageControl.UpdateSize();
            // render
            m_pageControl.Invalidate();
		}

		#region ICloneable Members

		public override object Clone()
		{
            CommandCutSelection clone = new CommandCutSelection(this.CommandName, m_pageControl);
            // The snapshot is deep-copied so the clone's Undo does not share a manager with this
            // command.
            clone.m_originalDrawingManager = this.m_originalDrawingManager.Clone();
			this.CopyTo(clone);

			return clone;
		}

		#endregion
	}
}
