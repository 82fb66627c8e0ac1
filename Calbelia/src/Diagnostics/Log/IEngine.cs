namespace Calbelia.Diagnostics.Log
{
	using System;
	using System.Diagnostics;
	
	using 
		Calbelia.Runtime.Remoting;

	/// <summary>
	/// Remote log engine that collects log items and per-thread information across processes.
	/// </summary>
	public interface IEngine: IEventSender, IRemoteObject
	{
		void Add(LogItem logItem);
		/// <summary>
		/// Add(ThreadLogInfo) is paired with Remove(ThreadLogInfo), which matches the
		/// NewThreadLogInfo and ThreadLogInfoDisposed events.
		/// </summary>
		void Add(ThreadLogInfo info);
		void Remove(ThreadLogInfo info);
		/// <summary>
		/// Looks up by managed thread id.
		/// </summary>
		ThreadLogInfo GetThreadInfo(int threadId);
		/// <summary>
		/// Raises the TraceLevelChanged event for the named class.
		/// </summary>
		void NotifyTraceLevelChanged(String classFullName, TraceLevel traceLevel);
		void Exit();
	}

	/// <summary>
	/// Describes events that may be fired by a <see cref="Calbelia.Diagnostics.Log.IEngine"/>.
	/// </summary>
	public enum LogEngineEvent
	{
		/// <summary>
		/// Fired when the engine has been added a new stack frame.
		/// </summary>
		NewLogItem = 0,
		
		/// <summary>
		/// Fired when a new <see cref="Calbelia.Diagnostics.Log.ThreadLogInfo"/>
		/// object has been created
		/// </summary>
		NewThreadLogInfo = 1,            
        
		/// <summary>
		/// Fired when a <see cref="Calbelia.Diagnostics.Log.ThreadLogInfo"/>
		/// object is being destructed
		/// </summary>
		ThreadLogInfoDisposed = 2,

		/// <summary>
		/// Fired when the log level for a log instance is changed.
		/// </summary>
		TraceLevelChanged = 3
	}

	/// <summary>
	/// Describes the possible types of entry of a <see cref="LogItem"/>.
	/// </summary>
	public enum LogType
	{
		/// <summary>
		/// Entry and Exit bracket a method's trace items, as Log.MethodEntry and Log.MethodExit do
		/// in SyncEventHandler.
		/// </summary>
		Entry = 0,
		Trace = 1,
		Exit = 2
	}
}
