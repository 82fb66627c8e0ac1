/*
 * Exposes the search dialog through ISearch by creating a CriteriaForm at construction and
 * forwarding every member to it. Event subscriptions are passed straight through to the form, so
 * the form itself invokes the handlers and is passed as the sender. Disposing the component
 * disposes the form.
 */
using System;
using System.Windows.Forms;
using Calbelia.Notifications;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Summary description for SearchComponent.
	/// </summary>
	public class SearchComponent : ISearch
	{
		private ISearch m_searchCriteriaForm = null;

		#region Constructors
		public SearchComponent()
		{
			m_searchCriteriaForm = new CriteriaForm();			
		}

		/// <summary>
		/// The finalizer passes false, so the form is not touched during finalization.
		/// </summary>
		~SearchComponent()
		{
			Dispose(false);
		}

		#endregion /* Constructors */
		#region ISearch Members
		
		public void Dispose()
		{
			Dispose(true);
			// After an explicit dispose the finalizer is skipped.
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_searchCriteriaForm.Dispose();
			}
		}

		public void Show()
		{
			m_searchCriteriaForm.Show();
		}

		public void ShowDialog(IWin32Window parent)
		{
			m_searchCriteriaForm.ShowDialog(parent);
		}

		public void BringToFront()
		{
			m_searchCriteriaForm.BringToFront();
		}

		
		public string Folder
		{
			get { return m_searchCriteriaForm.Folder; }
			set { m_searchCriteriaForm.Folder = value; }
		}

		public string[] SearchedWords
		{
			get { return m_searchCriteriaForm.SearchedWords; }
		}

		public bool IncludeForms
		{
			get { return m_searchCriteriaForm.IncludeForms; }
			set { m_searchCriteriaForm.IncludeForms = value; }
		}

		public bool IsRunning
		{
			get { return m_searchCriteriaForm.IsRunning; }
		}

		public void Stop()
		{
			m_searchCriteriaForm.Stop();
		}

		public event NotificationHandler SearchProgress
		{
			add { m_searchCriteriaForm.SearchProgress += value; }
			remove { m_searchCriteriaForm.SearchProgress -= value; }
		}
		public event EventHandler Closed
		{
			add { m_searchCriteriaForm.Closed += value; }
			remove { m_searchCriteriaForm.Closed -= value; }
		}
		#endregion /* Public Members */
	}
}
