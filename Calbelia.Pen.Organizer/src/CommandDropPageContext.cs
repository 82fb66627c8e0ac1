using System;
using System.Drawing;
using System.Windows.Forms;
using Calbelia.Diagnostics.Log;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Calbelia.Pen.DocumentEditor;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// command invocation context for drag drop functionality for filmstrip.
	/// </summary>
	public class CommandDropPageContext : DefaultCommandInvocationContext
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">Instance of control invoking this functionality</param>
		/// <param name="eventType">Type of event invoking this functionality</param>
		/// <param name="filmStrip">Controller of this functionality</param>
		public CommandDropPageContext(object control, DragDropEvents eventType, IFilmStrip filmStrip) 
			: base( control, eventType )
		{
			m_filmStrip = filmStrip;
		}

		/// <summary>
		/// Mouse Drag enter method.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Drag event arguments</param>
		public override DragDropEffects DragEnter(Object sender, DragEventArgs e)
		{
			// Reset on every drag enter so a flag left by an earlier drop is not read as this
			// drop.
			m_filmStrip.DropOccured=false;
			// Only DraggedPages payloads are accepted; anything else shows the no-drop cursor.
			if( ! e.Data.GetDataPresent( typeof( DraggedPages ) ) )
			{
				return DragDropEffects.None;
			}
			SetDragDropEffect(e);
			// If retrieval fails, the effect becomes None and m_pages keeps its earlier value.
			try
			{
				m_pages	= ( DraggedPages )e.Data.GetData( typeof( DraggedPages ) );
			}
			catch( Exception ex )
			{
				t.Error( "Failed to get the dragged Pages : " +  ex.Message );
				e.Effect=DragDropEffects.None;
			}
			return e.Effect;
		}

		/// <summary>
		/// Setting the drag effect based on the modifier keys.
		/// Shift for Move / Control for Copy.
		/// </summary>
		/// <param name="e"></param>
		protected void SetDragDropEffect(DragEventArgs e)
		{
			// Meaning depends on where the drag began. Inside the strip the default is move and
			// Ctrl copies; from outside the default is copy and Shift moves. Keys must match
			// exactly, so Ctrl+Shift gives the default.
			if(m_filmStrip.DragDropInitiated)
			{
				if(Control.ModifierKeys==Keys.Control) //Ctrl Key is pressed , hence copying
				{
					e.Effect=DragDropEffects.Copy;
				}
				else
				{
					e.Effect=DragDropEffects.Move;
				}
			}
			else
			{//Drag Drop originates outside the filmstrip.
				if(Control.ModifierKeys==Keys.Shift) //Shift key is pressed , hence moving
				{
					e.Effect=DragDropEffects.Move;
				}
				else
				{
					e.Effect=DragDropEffects.Copy;
				}
			}
		}

		/// <summary>
		/// Keeps the pointer position of the drag, so the drop inserts the pages where it ends, and
		/// the effect for the keys held, so the drop reports the one it applies.
		/// </summary>
		public override DragDropEffects DragOver(Object sender, DragEventArgs e)
		{
			m_screenPoint = new Point(e.X, e.Y);
			SetDragDropEffect(e);
			return e.Effect;
		}

		/// <summary>
		/// Command arg getter
		/// </summary>
		public override object CommandArgs
		{
			get
			{
				// Built anew on each read, and m_pages must hold pages from a successful
				// DragEnter. The after-target flag from the index lookup is discarded.
				DropPageArgs args = new DropPageArgs();
				args.pages = m_pages.Pages;
				bool afterTheTargetPage;
				args.insertAt= m_filmStrip.GetPageIndexAt(m_screenPoint,out afterTheTargetPage);

				return args;
			}
		}
		/// <summary>
		/// One log shared by all instances.
		/// </summary>
		protected static Log t = new Log(); 
		/// <summary>
		/// Protected members.
		/// </summary>
		protected IFilmStrip m_filmStrip; //  @cdp.dep
		protected DraggedPages m_pages; //  @pd.dep
		protected Point m_screenPoint;	// Specifies the point at which the dop has occured.
	}
}
