using System.Windows.Forms;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Printing
{
	/// <summary>
	/// Prints through a PrintManager with the page setup and print dialogs. When the machine
	/// offers no printer, Print shows the print preview instead, so the pages can still be seen.
	/// The page setup chosen stays with the component while the same documents are printed.
	/// </summary>
	public class PrintComponent : IPrint
	{
		private IDocument[] m_documents = new IDocument[0];
		private int m_currentPageIndex;
		private PrintManager m_printManager;
		private IPageSetupManager m_pageSetupManager = new PageSetupManager();
		private IPrintSettingsManager m_printSettingsManager = new PrintSettingsManager();

		public IDocument[] Documents
		{
			set
			{
				if (!SameDocuments(value))
				{
					m_printManager = null;
				}
				m_documents = value;
			}
		}

		public int CurrentPageIndex
		{
			set { m_currentPageIndex = value; }
		}

		/// <summary>True: a printer of the machine or, without one, the print preview takes the pages.</summary>
		public bool PrinterAvailable
		{
			get { return true; }
		}

		public void Print()
		{
			if (!PrintManager.Available)
			{
				PrintPreview();
				return;
			}
			Manager.Print();
		}

		public void PageSetup()
		{
			Manager.PageSetup();
		}

		public void PrintPreview()
		{
			// A preview shows one document; the first one when several are chosen.
			if (m_documents.Length > 1)
			{
				m_documents = new IDocument[] { m_documents[0] };
				m_printManager = null;
			}
			Manager.PrintPreview();
		}

		private PrintManager Manager
		{
			get
			{
				if (m_printManager == null)
				{
					if (m_documents.Length == 1)
					{
						m_printManager = new PrintManager(m_documents[0], m_pageSetupManager, m_printSettingsManager);
					}
					else
					{
						m_printManager = new PrintManager(m_documents, m_pageSetupManager, m_printSettingsManager);
					}
				}
				if (m_documents.Length == 1)
				{
					m_printManager.CurrentPageIndex = m_currentPageIndex;
				}
				return m_printManager;
			}
		}

		private bool SameDocuments(IDocument[] documents)
		{
			if (documents == null || documents.Length != m_documents.Length)
			{
				return false;
			}
			for (int i = 0; i < documents.Length; i++)
			{
				if (!object.ReferenceEquals(documents[i], m_documents[i]))
				{
					return false;
				}
			}
			return true;
		}
	}
}
