/*
 * Shuts down groups of processes and signals when every group has exited. Each Add call stores one
 * ProcessSet, given by a path, by one process or by an array of processes. ShutDown fills the
 * path-based sets from the current process list, hooks each set's Exited event and starts the set.
 * Each set calls its handler on each running process and may start a watchdog thread that kills
 * the process after a timeout. Sets count exits down, and the outer class counts finished sets the
 * same way, raising Exited and signalling the returned wait handle at zero.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;

using Calbelia.Diagnostics.Log;

namespace Calbelia.Diagnostics
{
	public class ProcessShutDown
	{
		private class ProcessSet
		{
			[NonSerialized]
			private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
		
			public event EventHandler Exited;
			private string			m_processPath;
			private Handler			m_shutDownHandler;
			private int				m_shutDownMaxMilliseconds;

			private ArrayList		m_processSet = new ArrayList();
			/// <summary>
			/// Processes still expected to exit; it is decremented from Exited callbacks that
			/// arrive on other threads.
			/// </summary>
			private int				m_running = 0;

			public ProcessSet(string processPath, Handler shutDownHandler, int shutDownMaxMilliseconds)
			{
				m_processPath = processPath;
				m_shutDownHandler = shutDownHandler;
				m_shutDownMaxMilliseconds = shutDownMaxMilliseconds;
			}

			public ProcessSet(Process process, Handler shutDownHandler, int shutDownMaxMilliseconds)
			{
				m_processSet.Add(process);
				m_shutDownHandler = shutDownHandler;
				m_shutDownMaxMilliseconds = shutDownMaxMilliseconds;
			}

			public ProcessSet(Process[] processes, Handler shutDownHandler, int shutDownMaxMilliseconds)
			{
				m_processSet.AddRange(processes);
				m_shutDownHandler = shutDownHandler;
				m_shutDownMaxMilliseconds = shutDownMaxMilliseconds;
			}

			public void Update(Process[] processes)
			{
				// Only sets built from a path gather processes here; sets built from Process
				// objects keep what they were given.
				if (m_processPath != null)
					m_processSet.AddRange(ProcessServices.GetProcessesByPath(processes, m_processPath));
			}

			public void ShutDown()
			{
				m_running = m_processSet.Count;
				// An empty set, such as a path that matched no process, reports Exited at once so
				// that the outer count still reaches zero.
				if (m_running == 0)
				{
					if (Exited != null)
						Exited(this, EventArgs.Empty);
				}
				else
				{
					foreach (Process process in m_processSet)
					{
						if (process.HasExited)
						{
							if(Interlocked.Decrement(ref m_running) == 0)
								if (Exited != null)
									Exited(this, EventArgs.Empty);
						}
						else
						{
							try
							{
								// The Exited subscription comes before the handler runs, so a
								// process that quits during the handler is still counted.
								process.EnableRaisingEvents = true;
								process.Exited += new EventHandler(OnProcessExited);
								if (m_shutDownHandler != null)
									m_shutDownHandler(process);
								// A negative timeout, such as the -1 passed by the short Add
								// overloads, starts no watchdog; with 0 the watchdog checks once
								// and kills a process that is still running.
								if (m_shutDownMaxMilliseconds >= 0)
								{
									WatchDog watchDog = new WatchDog(process, m_shutDownMaxMilliseconds);
									Thread watchDogThread = new Thread(watchDog.Run);
									watchDogThread.Start();
								}
							}
							catch(InvalidOperationException ex)
							{
								Log.Error(ex);
							}
						}
					}
				}
			}

			/// <summary>
			/// Runs on a thread-pool thread, so the decrement is interlocked.
			/// </summary>
			private void OnProcessExited(object sender, EventArgs e)
			{
				Calbelia.Diagnostics.Log.Log Log = ProcessShutDown.ProcessSet.Log;
				Log.MethodEntry(sender);
				if(Interlocked.Decrement(ref m_running) == 0)
					if (Exited != null)
						Exited(this, EventArgs.Empty);
			}

			private class WatchDog
			{
				private Process		m_process;
				private int			m_milliseconds;

				public WatchDog(Process process, int milliseconds)
				{
					m_process = process;
					m_milliseconds = milliseconds;
				}

				public void Run()
				{
					// WaitForExit returns false on timeout; for example, with 5000 a process still
					// alive after five seconds is killed.
					if (!m_process.WaitForExit(m_milliseconds))
						m_process.Kill();
				}
			}
		}

		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		public delegate void Handler(Process process);

		private ArrayList		m_processSets = new ArrayList();

		private int				m_running = 0;
		/// <summary>
		/// This is an AutoResetEvent, so one wait on the returned handle is released and the event
		/// then resets.
		/// </summary>
		private AutoResetEvent	m_shutDownComplete = new AutoResetEvent(false);
	
		public event EventHandler Exited;

		public void Add(string processPath, Handler handler)
		{
			Add(processPath, handler, -1);
		}

		public void Add(Process process, Handler handler)
		{
			Add(process, handler, -1);
		}

		public void Add(Process[] processes, Handler handler)
		{
			Add(processes, handler, -1);
		}

		public void Add(Process process, Handler handler, int shutDownMaxMilliseconds)
		{
			m_processSets.Add(new ProcessSet(process, handler, shutDownMaxMilliseconds));
		}

		public void Add(Process[] processes, Handler handler, int shutDownMaxMilliseconds)
		{
			m_processSets.Add(new ProcessSet(processes, handler, shutDownMaxMilliseconds));
		}

		public void Add(string processPath, Handler handler, int shutDownMaxMilliseconds)
		{
			m_processSets.Add(new ProcessSet(processPath, handler, shutDownMaxMilliseconds));
		}

		public WaitHandle ShutDown()
		{
			return ShutDown(0);
		}

		public WaitHandle ShutDown(int sessionId)
		{
			// With no sets nothing will ever call OnProcessSetExited, so completion is signalled
			// here directly.
			if (m_processSets.Count == 0)
				m_shutDownComplete.Set();
			else
			{
				m_running = m_processSets.Count;

				Process[] processes = ProcessServices.SafeGetProcesses(sessionId);
				foreach (ProcessSet processSet in m_processSets)
				{
					processSet.Update(processes);
					// The subscription must come before ShutDown, because an empty set raises
					// Exited synchronously inside ShutDown.
					processSet.Exited += new EventHandler(OnProcessSetExited);
					processSet.ShutDown();
				}
			}
			return m_shutDownComplete;
		}

		/// <summary>
		/// Matches the Handler signature, so it can be passed to Add as the shut-down request made
		/// for each process.
		/// </summary>
		public static void PostQuitMessage(Process process)
		{
			ProcessServices.PostQuitMessage(ProcessServices.SafeGetThreads(process), 0);
		}

		private void OnProcessSetExited(object sender, EventArgs e)
		{
			Calbelia.Diagnostics.Log.Log Log = ProcessShutDown.Log;
			Log.MethodEntry(sender);
			// The last set to finish raises Exited first and then releases the wait handle.
			if(Interlocked.Decrement(ref m_running) == 0)
			{
				if (Exited != null)
					Exited(this, EventArgs.Empty);
				m_shutDownComplete.Set();
			}
		}
	}
}
