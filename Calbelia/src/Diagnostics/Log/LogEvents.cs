/*
 * Three immutable EventArgs payloads for log events: a LogItem, a ThreadLogInfo, or a class name
 * paired with its new TraceLevel. Each value is set only in its constructor.
 */
using System;
using System.Diagnostics;

namespace Calbelia.Diagnostics.Log
{
	/// <summary> Event argumnet for LogEngines </summary>
	[Serializable()]
	public class LogItemArgs : EventArgs
	{
		LogItem m_item;
		public LogItemArgs(LogItem item)
		{
			m_item = item;
		}
		
		public LogItem Item
		{
			get { return m_item; }
		}			
	}

	/// <summary> Event argument for ThreadInfos</summary>
	[Serializable()]
	public class ThreadLogInfoArgs: EventArgs
	{
		ThreadLogInfo m_info;
		public ThreadLogInfoArgs(ThreadLogInfo info)
		{
			m_info = info;
		}

		public ThreadLogInfo Info
		{
			get {return m_info;}
		}
	}

	/// <summary> Event argument for TraceLevelChanged </summary>
	[Serializable()]
	public class TraceLevelChangedArgs: EventArgs
	{
		string m_classFullName;
		TraceLevel m_traceLevel;

		/// <summary>
		/// classFullName is stored exactly as given, and null is not rejected.
		/// </summary>
		public TraceLevelChangedArgs(string classFullName, TraceLevel traceLevel)
		{
			m_classFullName = classFullName;
			m_traceLevel = traceLevel;
		}

		public string ClassFullName
		{
			get { return m_classFullName; }
		}

		public TraceLevel TraceLevel
		{
			get {return m_traceLevel ;}
		}
	}
}
