using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Calbelia.Diagnostics
{
	/// <summary>
	/// Finds processes by session and by program path, and asks them to quit by posting WM_QUIT to
	/// their threads. The Safe methods leave out what cannot be read instead of throwing.
	/// </summary>
	/// <remarks>
	/// Where the system has no window messages, only the current process can be asked to quit (its
	/// message loops are ended); other processes are left to the caller, who kills them after a
	/// delay.
	/// </remarks>
	public sealed class ProcessServices
	{
		private ProcessServices()
		{
		}

		#region Finding processes

		/// <summary>
		/// The processes of session sessionId; none when the list cannot be read.
		/// </summary>
		public static Process[] SafeGetProcesses(int sessionId)
		{
			Process[] processes;
			try
			{
				processes = Process.GetProcesses();
			}
			catch (Exception)
			{
				return new Process[0];
			}

			ArrayList result = new ArrayList();
			foreach (Process process in processes)
			{
				if (GetSessionId(process) == sessionId)
				{
					result.Add(process);
				}
			}
			return (Process[])result.ToArray(typeof(Process));
		}

		/// <summary>
		/// The processes among processes that run in the session of the current process.
		/// </summary>
		public static Process[] GetSessionProcesses(Process[] processes)
		{
			int sessionId = GetSessionId(Process.GetCurrentProcess());
			ArrayList result = new ArrayList();
			foreach (Process process in processes)
			{
				if (GetSessionId(process) == sessionId)
				{
					result.Add(process);
				}
			}
			return (Process[])result.ToArray(typeof(Process));
		}

		/// <summary>
		/// The processes of the current session running the program at path.
		/// </summary>
		public static Process[] GetProcessesByPath(string path)
		{
			return GetProcessesByPath(SafeGetProcesses(GetSessionId(Process.GetCurrentProcess())), path);
		}

		/// <summary>
		/// The processes among processes running the program at path: its main module, or, for a
		/// program run by an interpreter (such as a .NET runtime), an argument of its command line.
		/// </summary>
		public static Process[] GetProcessesByPath(Process[] processes, string path)
		{
			string fullPath = NormalizePath(path);
			ArrayList result = new ArrayList();
			foreach (Process process in processes)
			{
				if (RunsProgram(process, fullPath))
				{
					result.Add(process);
				}
			}
			return (Process[])result.ToArray(typeof(Process));
		}

		/// <summary>
		/// The threads of process; none when they cannot be read (the process has ended).
		/// </summary>
		public static ProcessThread[] SafeGetThreads(Process process)
		{
			try
			{
				ProcessThreadCollection threads = process.Threads;
				ProcessThread[] result = new ProcessThread[threads.Count];
				threads.CopyTo(result, 0);
				return result;
			}
			catch (Exception)
			{
				return new ProcessThread[0];
			}
		}

		#endregion

		#region Quitting

		/// <summary>
		/// Asks every thread of process to leave its message loop.
		/// </summary>
		public static void PostQuitMessage(Process process, int exitCode)
		{
			if (process.Id == Process.GetCurrentProcess().Id)
			{
				PostQuitMessage(exitCode, true);
				return;
			}
			PostQuitMessage(SafeGetThreads(process), exitCode);
		}

		public static void PostQuitMessage(ProcessThread[] threads, int exitCode)
		{
			if (!HasWindowMessages)
			{
				return;
			}
			foreach (ProcessThread thread in threads)
			{
				try
				{
					PostThreadMessage(thread.Id, WM_QUIT, new IntPtr(exitCode), IntPtr.Zero);
				}
				catch (InvalidOperationException)
				{
					// The thread has ended.
				}
			}
		}

		/// <summary>
		/// Ends the message loop of the current thread, or of every thread of the current process.
		/// </summary>
		public static void PostQuitMessage(int exitCode, bool allThreads)
		{
			if (!HasWindowMessages)
			{
				if (allThreads)
				{
					Application.Exit();
				}
				else
				{
					Application.ExitThread();
				}
				return;
			}

			if (allThreads)
			{
				PostQuitMessage(SafeGetThreads(Process.GetCurrentProcess()), exitCode);
			}
			else
			{
				PostQuitMessage(exitCode);
			}
		}

		#endregion

		#region Private Methods

		private static bool HasWindowMessages
		{
			get { return System.Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		private static int GetSessionId(Process process)
		{
			try
			{
				return process.SessionId;
			}
			catch (Exception)
			{
				return 0;
			}
		}

		private static string NormalizePath(string path)
		{
			if (Path.DirectorySeparatorChar != '\\')
			{
				path = path.Replace('\\', Path.DirectorySeparatorChar);
			}
			return Path.GetFullPath(path);
		}

		private static bool SamePath(string path, string fullPath)
		{
			StringComparison comparison = Path.DirectorySeparatorChar == '\\' ?
				StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			return string.Equals(path, fullPath, comparison);
		}

		private static bool RunsProgram(Process process, string fullPath)
		{
			try
			{
				if (SamePath(process.MainModule.FileName, fullPath))
				{
					return true;
				}
			}
			catch (Exception)
			{
				// Ended, or not readable by this user.
			}

			try
			{
				string commandLine = "/proc/" + process.Id + "/cmdline";
				if (File.Exists(commandLine))
				{
					foreach (string argument in File.ReadAllText(commandLine).Split('\0'))
					{
						if (Path.IsPathRooted(argument) && SamePath(NormalizePath(argument), fullPath))
						{
							return true;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		private const int WM_QUIT = 0x0012;

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool PostThreadMessage(int threadId, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		private static extern void PostQuitMessage(int exitCode);

		#endregion
	}
}
