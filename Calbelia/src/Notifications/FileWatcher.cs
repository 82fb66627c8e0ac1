using System;
using System.IO;
using System.Threading;
using System.Timers;


namespace Calbelia.Notifications
{
	/// <summary>
	/// Passes on the first file change, then drops further changes until the delay runs out. With a
	/// 500 ms delay, ten changes within 100 ms give one event.
	/// </summary>
	public class FileWatcher
	{
		// Declare the FileChangedHandler delegate
		public delegate void FileChangedHandler(object sender, FileSystemEventArgs e);

		// Declare the FileChangedEvent
		public event FileChangedHandler FileChangedEvent;

		FileSystemWatcher	m_fileWatcher	= null;
		System.Timers.Timer	m_timer			= null;

		bool m_fileChangedEventsMasked = false;

		#region Constructors
		/// <summary>
		/// The delay is in milliseconds and must be above zero, or the Timer constructor throws.
		/// </summary>
		public FileWatcher(int delay)
		{
			// Create the timer
			m_timer = new System.Timers.Timer(delay);
			m_timer.Stop();
			// Without auto-reset, each Start gives exactly one Elapsed, so the mask is cleared
			// once per burst.
			m_timer.AutoReset = false;
			
			// Hook up the Elapsed event for the timer. 
			m_timer.Elapsed += new ElapsedEventHandler(this.OnTimerElapsed);
			
			//Create the file watcher
			m_fileWatcher = new FileSystemWatcher();
			// Nothing is reported until Start is called.
			m_fileWatcher.EnableRaisingEvents = false;
			
			// Hook up file system watcher events
			m_fileWatcher.Changed += new FileSystemEventHandler(OnChanged);
			// Renamed is not hooked up, so renames are never passed on.
			m_fileWatcher.Created += new FileSystemEventHandler(OnChanged);
			m_fileWatcher.Deleted += new FileSystemEventHandler(OnChanged);

			// Init the fileChangedEventMasked to false;
			m_fileChangedEventsMasked = false;
		}
		#endregion

		#region Accessors : get/set
		public string Path
		{
			get{return m_fileWatcher.Path;}
			set{m_fileWatcher.Path = value;}
		}

		public NotifyFilters NotifyFilter
		{
			get{return m_fileWatcher.NotifyFilter;}
			set{m_fileWatcher.NotifyFilter = value;}
		}

		public string Filter
		{
			get{return m_fileWatcher.Filter;}
			set{m_fileWatcher.Filter = value;}
		}

		public bool IncludeSubdirectories
		{
			get{return m_fileWatcher.IncludeSubdirectories;}
			set{m_fileWatcher.IncludeSubdirectories = value;}
		}
		#endregion

		#region Operations
		public void Start()
		{			
			m_fileWatcher.EnableRaisingEvents = true;			
		}

		public void Stop()
		{			
			m_fileWatcher.EnableRaisingEvents = false;
		}
		#endregion Operations

		#region Internal use Methods : I

		#region Elapsed Methods
		/// Timer waiting period elapsed
		protected void OnTimerElapsed(System.Object source, ElapsedEventArgs e)
		{
			// After this, the next change is published again.
			lock(this)
			{
				m_fileChangedEventsMasked = false;
			}
		}
		#endregion

		#region File system Methods

		/// Specify what is done when a file is changed, created, or deleted.
		protected void OnChanged(object sender, FileSystemEventArgs e)
		{
			// Handlers run synchronously here, on the thread FileSystemWatcher raises events on.
			// The delay only starts after they return.
			if(!m_fileChangedEventsMasked)
			{
				PublishEvent(sender, e);

				lock(this)
				{
					m_fileChangedEventsMasked = true;
				}

				m_timer.Start();
			}
		}

		/// Notify an event
		protected void PublishEvent(object sender, FileSystemEventArgs e)
		{
			// Null when nothing is subscribed.
			if(FileChangedEvent != null)
			{
				FileChangedEvent(sender,e);
			}
		}
		#endregion

		#endregion Internal use Methods : I
	}
}
