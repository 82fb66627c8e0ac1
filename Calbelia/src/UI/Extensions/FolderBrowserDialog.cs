using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace Calbelia.UI.Extensions
{
	/// <summary>
	/// Folder browser that can be shown from any thread. The system dialog needs a
	/// single-threaded apartment; from another thread (a download or server thread) it is shown
	/// from a thread of its own, and the caller waits for it.
	/// </summary>
	public class FolderBrowserDialog : Component
	{
		#region Private members
		private string m_description = String.Empty;
		private string m_selectedPath = String.Empty;
		private bool m_showNewFolderButton = true;
		#endregion

		public FolderBrowserDialog()
		{
		}

		#region Properties
		/// <summary>
		/// Text shown above the folder tree.
		/// </summary>
		public string Description
		{
			get { return m_description; }
			set { m_description = (value == null) ? String.Empty : value; }
		}

		/// <summary>
		/// Folder selected when the dialog opens, and the one the user chose once it returns OK.
		/// </summary>
		public string SelectedPath
		{
			get { return m_selectedPath; }
			set { m_selectedPath = (value == null) ? String.Empty : value; }
		}

		/// <summary>
		/// Whether the dialog offers to create a folder.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowNewFolderButton
		{
			get { return m_showNewFolderButton; }
			set { m_showNewFolderButton = value; }
		}
		#endregion

		#region Methods
		public DialogResult ShowDialog()
		{
			return ShowDialog(null);
		}

		/// <param name="owner">Window the dialog belongs to; may be null.</param>
		public DialogResult ShowDialog(IWin32Window owner)
		{
			if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
			{
				return ShowSystemDialog(owner);
			}

			DialogResult result = DialogResult.Cancel;
			Exception error = null;
			Thread thread = new Thread(new ThreadStart(delegate
			{
				try
				{
					result = ShowSystemDialog(owner);
				}
				catch (Exception ex)
				{
					error = ex;
				}
			}));
			thread.Name = "FolderBrowserDialog";
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null)
			{
				throw new InvalidOperationException(error.Message, error);
			}
			return result;
		}

		private DialogResult ShowSystemDialog(IWin32Window owner)
		{
			using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
			{
				dialog.Description = m_description;
				dialog.SelectedPath = m_selectedPath;
				dialog.ShowNewFolderButton = m_showNewFolderButton;
				DialogResult result = (owner != null) ? dialog.ShowDialog(owner) : dialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					m_selectedPath = dialog.SelectedPath;
				}
				return result;
			}
		}
		#endregion
	}
}
