using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace Calbelia.Threading
{
	/// <summary>
	/// A manual-reset event shared by name between the processes of this machine: one process
	/// sets it, the others wait for it. The state is a marker file in the machine's temporary
	/// folder holding the id of the process that set it; like a system event, it counts as reset
	/// once that process has ended.
	/// </summary>
	public class NamedManualResetEvent : IDisposable
	{
		public NamedManualResetEvent(string name, bool initialState)
		{
			m_path = GetPath(name);
			if (initialState)
			{
				Set();
			}
		}

		/// <summary>
		/// Signalled: set by a process that is still running.
		/// </summary>
		public bool IsSet
		{
			get
			{
				int processId;
				try
				{
					if (!File.Exists(m_path))
					{
						return false;
					}
					processId = int.Parse(File.ReadAllText(m_path, Encoding.ASCII).Trim());
				}
				catch (IOException)
				{
					// Being written by Set right now.
					return false;
				}
				catch (FormatException)
				{
					return false;
				}
				return IsRunning(processId);
			}
		}

		public bool Set()
		{
			string temporaryPath = m_path + "." + Process.GetCurrentProcess().Id;
			File.WriteAllText(temporaryPath, Process.GetCurrentProcess().Id.ToString(), Encoding.ASCII);
			if (File.Exists(m_path))
			{
				File.Delete(m_path);
			}
			File.Move(temporaryPath, m_path);
			return true;
		}

		public bool Reset()
		{
			if (File.Exists(m_path))
			{
				File.Delete(m_path);
			}
			return true;
		}

		public bool WaitOne()
		{
			return WaitOne(Timeout.Infinite);
		}

		/// <summary>
		/// Returns false when the timeout (milliseconds, or Timeout.Infinite) passes first.
		/// </summary>
		public bool WaitOne(int millisecondsTimeout)
		{
			int start = System.Environment.TickCount;
			while (!IsSet)
			{
				if (millisecondsTimeout != Timeout.Infinite &&
					unchecked(System.Environment.TickCount - start) >= millisecondsTimeout)
				{
					return false;
				}
				Thread.Sleep(PollInterval);
			}
			return true;
		}

		public void Close()
		{
		}

		void IDisposable.Dispose()
		{
			Close();
		}

		private static string GetPath(string name)
		{
			StringBuilder fileName = new StringBuilder(name);
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				fileName.Replace(c, '_');
			}
			string directory = Path.Combine(Path.GetTempPath(), "Calbelia.Events");
			Directory.CreateDirectory(directory);
			// Lower case: names are also read back from Mono's registry, which keeps key names in lower case.
			return Path.Combine(directory, fileName.ToString().ToLowerInvariant());
		}

		private static bool IsRunning(int processId)
		{
			try
			{
				return !Process.GetProcessById(processId).HasExited;
			}
			catch (ArgumentException)
			{
				return false;
			}
			catch (InvalidOperationException)
			{
				return false;
			}
		}

		private const int PollInterval = 50;

		private readonly string m_path;
	}
}
