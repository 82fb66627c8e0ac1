using System;
using System.Windows.Forms;
using Calbelia.Notifications;
using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.Search
{
	// Delegate to handle progress event
	public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);


	/// <summary>
	/// Interface used to handle search configuration
	/// </summary>
	public interface IConfiguration
	{
		string ShortFileNamePattern 
		{
			  get; set;
		}
		bool IsRecursive 
		{
			get; set;
		}
		IFolder Folder
		{
			get; set;
		}

		void Clear();
		void Add(ICriterion criterion);
	}

	/// <summary>
	/// Interface to handle execution (start/stop)
	/// </summary>
	public interface IExecution
	{
		
		
		void Start();
		void Stop();
		// Methods to return execution status informations
		bool IsRunning 
		{
			get; 
		}
		/// <summary>
		/// A settable delegate property, not an event: "+=" reads, combines and writes back, while
		/// "=" replaces every handler.
		/// </summary>
		ProgressEventHandler ProgressHandler 
		{
			get; 
			set;
		}
	}

	/// <summary>
	/// Implemented by CriteriaForm and SearchComponent (same behavior)
	/// </summary>
	public interface ISearch : IDisposable
	{
		void Show();
		void ShowDialog(IWin32Window parent);
		void BringToFront();
		string Folder
		{
			get; set;
		}
		string[] SearchedWords
		{
			get;
		}
		bool IncludeForms
		{
			get; set;
		}
		void Stop();
		bool IsRunning 
		{
			get; 
		}
		event NotificationHandler SearchProgress;
		event EventHandler Closed;
	}
}
