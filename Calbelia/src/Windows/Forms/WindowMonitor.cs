using System;
using System.Collections;
using Calbelia.Diagnostics.Log;
using Calbelia.Timers;
using Calbelia.Win32;

namespace Calbelia.Windows.Forms
{
	/// <summary>
	/// Snapshots the process's top-level windows at construction, then polls once a second for a
	/// window absent from that snapshot.
	/// </summary>
	public class WindowMonitor : Disposable
	{
		[NonSerialized]
		private static readonly Log Log = new Log();

		private const int SearchInterval = 1000;	// query every 1 sec.

		private ITimer		m_timer;
		private int			m_searchDuration;				// in millisec.
		/// <summary>
		/// Environment.TickCount in milliseconds. The int subtraction still gives the elapsed time
		/// across a wrap.
		/// </summary>
		private int			m_beginningOfSearchDate;
		private int			m_timeElapsedSinceBeginningOfSearch;

		private int			m_processId;
		private string[]	m_classNamePrefixes;
		private ArrayList	m_initialTopLevelWindows;

		private NativeWindowHandle m_handle;

		#region Creation / Destruction

		public WindowMonitor(int processId) : this(processId, new string[] {})
		{
		}

		public WindowMonitor(int processId, string[] classNamePrefixes)
		{
			m_processId          = processId;
			m_classNamePrefixes  = classNamePrefixes;

			// Save the existing top-level windows
			m_initialTopLevelWindows = new ArrayList(NativeWindowHandle.GetProcessTopLevelWindows(m_processId));

			// Setup a timer, so that we can do periodic searches
			m_timer = new Timer();
			m_timer.Tick += new TimeEventHandler(OnTimerTick);
		}

		protected override void Dispose(bool disposing)
		{
			Log.Info(string.Format("{0}.Dispose()", GetType().FullName));
			if (disposing && m_timer != null)
			{
				m_timer.Dispose();
			}
		}

		#endregion

		#region Launch and stop the search

		/// <summary>
		/// Launches a continuous timer based search of the windows that are
		/// not registered when the WindowMonitor is created.
		/// </summary>
		public void Start()
		{
			// Uses the duration currently set. Left at its default of 0, it polls until Stop.
			StartTimer();
		}

		/// <summary>
		/// Launches a timer based search of the windows that are belonging to the
		/// associated process.
		/// </summary>
		/// <param name="searchDuration">
		/// duration of the search in millisec.
		/// </param>
		public void Start(int searchDuration)
		{
			m_searchDuration         = searchDuration;
			m_beginningOfSearchDate  = Environment.TickCount;

			StartTimer();
		}

		public void Stop()
		{
			m_timer.Stop();
		}

		#endregion

		#region Properties
		
		private EventHandler m_found;

		public event EventHandler Found
		{
			add    { m_found += value;  }
			remove { m_found -= value;  }
		}

		private void RaiseFound()
		{
			if (m_found == null)
			{
				return;
			}
			m_found(this, new EventArgs());
		}

		/// <summary>
		/// Retrieves the new window that of the associated process that was found
		/// </summary>
		public NativeWindowHandle Handle { get { return m_handle;}  }

		/// <summary>
		/// Searches once for the first new window of the associated process.
		/// </summary>
		public NativeWindowHandle GetFirstPopUp()
		{
			ProcessWindows();
			return m_handle;
		}
		#endregion

		#region Polling for new window

		#region Helpers

		/// <summary>
		/// Starts the timer that will do the periodic search.
		/// </summary>
		private void StartTimer()
		{
			// update the timer that we kept in mind how much time
			// has been elapsed since we are doing the search.
			m_timeElapsedSinceBeginningOfSearch = Environment.TickCount - m_beginningOfSearchDate;

			// if only there is still a search duration specified and we haven't
			// reached it, let's proceed...
			if (Implies(m_searchDuration > 0, m_timeElapsedSinceBeginningOfSearch < m_searchDuration)) 
			{
				m_timer.Start(SearchInterval);
			}
		}

		private bool Implies(bool hypothesis, bool consequence)
		{
			return !hypothesis || consequence;
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Event handler for the timer.
		/// </summary>
		private void OnTimerTick(object sender, TimeEventArgs args)		// unused parameters
		{
			ProcessWindows();

			StartTimer();
		}

		#endregion

		#region Workers

		/// <summary>
		/// Process the windows that belongs to the associated process.
		/// </summary>
		private void ProcessWindows()
		{
			// Each search stops the timer. Only OnTimerTick restarts it, so GetFirstPopUp leaves
			// polling stopped.
			m_timer.Stop();

			// reset the handle
			m_handle = NativeWindowHandle.NullWindow;

			// Get the list of the current top-level windows
			ArrayList topLevelWindows = new ArrayList(NativeWindowHandle.GetProcessTopLevelWindows(m_processId));

			// Search for the first new window
			SearchFirstNewWindow(topLevelWindows);

			// Is there more than before, or a new window in place of a closed one ?
			if (topLevelWindows.Count > m_initialTopLevelWindows.Count || !NativeWindowHandle.NullWindow.Equals(m_handle))
			{
				
				Log.Verbose("count:{0} === initial:{1}", topLevelWindows.Count, m_initialTopLevelWindows.Count);

				// Found is raised even when no new window matches the prefixes, in which case
				// Handle is NullWindow.
				RaiseFound();
			}
		}

		/// <summary>
		/// Search for the first new window
		/// </summary>
		private void SearchFirstNewWindow(ArrayList topLevelWindows)
		{
			// Iterate on the current top-level windows
			foreach (NativeWindowHandle windowHandle in topLevelWindows)
			{
				Log.Verbose("class:{0} === text:{1}", windowHandle.ClassName, windowHandle.Text);

				// Is it a new top-level window ?
				if (! Contained(windowHandle, m_initialTopLevelWindows) && NewWindowMatches(windowHandle, m_classNamePrefixes))
				{
					// we found it
					m_handle = windowHandle;

					// Leave the loop
					break;
				}
			}
		}
		/// <summary>
		/// Windows are compared by class name and caption, not by handle. A new window with the
		/// same class and caption as an initial one counts as old.
		/// </summary>
		private bool Contained (NativeWindowHandle window, ArrayList topLevelWindows)
		{
			// Iterate on the old windows
			foreach (NativeWindowHandle windowHandle in topLevelWindows)
			{
				Log.Verbose("    class:{0} === text:{1}", windowHandle.ClassName, windowHandle.Text);

				if (window.ClassName == windowHandle.ClassName &&
					window.Text == windowHandle.Text)
				{
					return true;
				}
			}
			return false;
		}

		private bool NewWindowMatches (NativeWindowHandle window, string[] classNamePrefixes)
		{
			// An empty prefix list accepts any class. Otherwise the prefix match is
			// case-sensitive.
			if (classNamePrefixes.Length == 0)
			{
				return true;
			}
			foreach (string classNamePrefix in classNamePrefixes)
			{
				Log.Verbose("    prefix:{0}", classNamePrefix);

				if (window.ClassName.StartsWith(classNamePrefix))
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#endregion
	}
}
