/*
 * Dialog that hosts a CriteriaControl for entering search criteria and exposes it through ISearch.
 * The constructor subscribes to the control's progress, cancel and expand notifications, and most
 * properties and Stop forward to the control. When the control reports a finished run, the form
 * copies each result's document into an array, sets its SearchScore to the result's confidence and
 * raises SearchProgress. Closing the form stops any running search and then saves the control's
 * configuration.
 */
using System;
using System.Windows.Forms;

using Calbelia.Notifications;
using Calbelia.Pen.Ink.HandwrittenData;


namespace Calbelia.Pen.Search
{
	/// <summary>
	/// Summary description for CriteriaForm.
	/// </summary>
	public class CriteriaForm : IoDialog, ISearch
	{
		#region Members

		private CriteriaControl m_criteriaControl;
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Records which layout the form's height currently matches. Starting at true means the
		/// form begins sized for the expanded control, and OnIsExpandedChanged resizes only when
		/// the control's state differs from this.
		/// </summary>
		private bool m_isExpanded = true;

		/// <summary>
		/// Key for SearchProgress in the inherited Events list; lookups match on this object's
		/// identity.
		/// </summary>
		private static readonly object SEARCH_PROGRESS_EVENT = new object();
	
		#endregion

		#region Constructors

		
		public CriteriaForm()
		{
			InitializeComponent();
			// Escape triggers the control's cancel button, which reaches OnCancel and closes the
			// form.
			CancelButton = m_criteriaControl.CancelButton;
			m_criteriaControl.ProgressHandler += new ProgressEventHandler(OnSearchProgress);
			m_criteriaControl.CancelHandler = new EventHandler(OnCancel);
			m_criteriaControl.IsExpandedEventHandler += new System.EventHandler(OnIsExpandedChanged);
			// The title-bar control box is hidden when Calbelia.Core.Environment.Win9x is true.
			ControlBox = !Calbelia.Core.Environment.Win9x;
		}		

		#endregion		

		#region Methods - IDisposable

		/// <summary>
		/// Satisfies the IDisposable part of ISearch by forwarding to the inherited dispose, which
		/// then calls Dispose(true) below.
		/// </summary>
		public new void Dispose()
		{
			base.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion /* IDisposable */
		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CriteriaForm));
			this.m_criteriaControl = new CriteriaControl();
			this.SuspendLayout();
			// 
			// m_criteriaControl
			// 
			this.m_criteriaControl.AccessibleDescription = resources.GetString("m_criteriaControl.AccessibleDescription");
			this.m_criteriaControl.AccessibleName = resources.GetString("m_criteriaControl.AccessibleName");
			this.m_criteriaControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_criteriaControl.Anchor")));
			this.m_criteriaControl.AutoScroll = ((bool)(resources.GetObject("m_criteriaControl.AutoScroll")));
			this.m_criteriaControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_criteriaControl.AutoScrollMargin")));
			this.m_criteriaControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_criteriaControl.AutoScrollMinSize")));
			this.m_criteriaControl.BackColor = System.Drawing.SystemColors.Control;
			this.m_criteriaControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_criteriaControl.BackgroundImage")));
			this.m_criteriaControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_criteriaControl.Dock")));
			this.m_criteriaControl.Enabled = ((bool)(resources.GetObject("m_criteriaControl.Enabled")));
			this.m_criteriaControl.Font = ((System.Drawing.Font)(resources.GetObject("m_criteriaControl.Font")));
			this.m_criteriaControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_criteriaControl.ImeMode")));
			this.m_criteriaControl.Location = ((System.Drawing.Point)(resources.GetObject("m_criteriaControl.Location")));
			this.m_criteriaControl.Name = "m_criteriaControl";
			this.m_criteriaControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_criteriaControl.RightToLeft")));
			this.m_criteriaControl.Size = ((System.Drawing.Size)(resources.GetObject("m_criteriaControl.Size")));
			this.m_criteriaControl.TabIndex = ((int)(resources.GetObject("m_criteriaControl.TabIndex")));
			this.m_criteriaControl.Visible = ((bool)(resources.GetObject("m_criteriaControl.Visible")));
			// 
			// CriteriaForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_criteriaControl);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "CriteriaForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.OnLoad);
			this.Closed += new System.EventHandler(this.OnClosed);
			this.ResumeLayout(false);

		}

		#endregion
		#region ISearch Membres

		public new void Show()
		{
			base.Show();
		}

		/// <summary>
		/// The DialogResult from the base call is discarded so the signature matches ISearch.
		/// </summary>
		public new void ShowDialog(IWin32Window parent)
		{
			base.ShowDialog(parent);
		}

		void ISearch.BringToFront()
		{
			base.BringToFront();
		}

		/// <summary>
		/// Explicit ISearch event that subscribes callers directly to the form's own Closed event.
		/// </summary>
		event System.EventHandler ISearch.Closed
		{
			add { base.Closed += value; }
			remove { base.Closed -= value; }
		}
		#endregion
		#region Properties

		public string Folder
		{
			get { return m_criteriaControl.Folder; }
			set { m_criteriaControl.Folder = value; }
		}

		public string[] SearchedWords
		{
			get { return m_criteriaControl.SearchedWords; }
		}


		public bool IsRunning
		{
			get { return m_criteriaControl.IsRunning; }
		}

		public bool IncludeForms
		{
			get { return m_criteriaControl.IncludeForms; }
			set { m_criteriaControl.IncludeForms = value; }
		}

		#endregion /* Properties */
		#region Methods

		public void Stop()
		{
			m_criteriaControl.Stop();
		}

		#endregion
		#region Events

		public event NotificationHandler SearchProgress
		{
			add { Events.AddHandler(SEARCH_PROGRESS_EVENT, value); }
			remove { Events.RemoveHandler(SEARCH_PROGRESS_EVENT, value); }
		}

		protected void RaiseSearchProgressEvent(IDocument[] documents)
		{
			// The combined delegate is null when nobody has subscribed, and raising is then
			// skipped.
			NotificationHandler handler = (NotificationHandler) Events[SEARCH_PROGRESS_EVENT];
			if (handler != null)
			{
				handler(this, new NotificationEventArgs(documents));
			}
		}


		

		protected void OnSearchProgress(object sender, ProgressEventArgs e)
		{
			// Intermediate progress reports are ignored, so listeners are notified only once, when
			// the run finishes.
			if (!e.IsFinished)
			{
				return;
			}

			IDocument[] results = new IDocument[m_criteriaControl.Results.Count];
			int i = 0;
			foreach (ResultItem resultItem in m_criteriaControl.Results)
			{
				results[i] = resultItem.Document;
				// Copies the match confidence onto the document, so the score travels with the
				// document handed to listeners.
				resultItem.Document.SearchScore = resultItem.Data.Confidence;
				i++;
			}
			RaiseSearchProgressEvent(results);
		}

		#endregion
		#region Control events

		private void OnCancel(Object sender, EventArgs e)
		{
			Close();
		}

		private void OnIsExpandedChanged(System.Object sender, System.EventArgs e)
		{
			if (m_isExpanded != m_criteriaControl.IsExpanded)
			{
				// Example: an expanded height of 300 and a collapsed height of 180 give heightDiff
				// 120, which is added when expanding and removed when collapsing.
				int heightDiff = m_criteriaControl.ExpandedSize.Height - m_criteriaControl.CollapsedSize.Height;
				if (m_criteriaControl.IsExpanded)
				{
					Size = new System.Drawing.Size(Size.Width, Size.Height + heightDiff);
					
					// If the form now extends below the primary monitor's maximized-window height,
					// it is moved up so its bottom sits at that limit.
					if (DesktopBounds.Bottom > System.Windows.Forms.SystemInformation.PrimaryMonitorMaximizedWindowSize.Height)
					{
						Top = System.Windows.Forms.SystemInformation.PrimaryMonitorMaximizedWindowSize.Height - Height;
					}
				}
				else
				{
					Size = new System.Drawing.Size(Size.Width, Size.Height - heightDiff);
				}
				m_isExpanded = m_criteriaControl.IsExpanded;
			}
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			Icon = Calbelia.Pen.Resources.SearchIcon;
		}

		private void OnClosed(object sender, System.EventArgs e)
		{
			// Stop runs before SaveConfig, so any search is halted before the criteria are stored.
			m_criteriaControl.Stop();
			m_criteriaControl.SaveConfig();
		}

		#endregion /* Control events */
	}
}
