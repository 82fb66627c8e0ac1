/*
 * Exposes a pen manager, a stroke storage and a paper manager through one controller. Each is
 * created on first access under a lock on the controller itself. Disposal raises Disposing, clears
 * all three cached instances, disposes only the pen manager, raises Disposed and forces a
 * collection. A later property read would build fresh instances. Shutdown registration adds two
 * COM server paths to a process-shutdown list.
 */
namespace Calbelia.Pen.Lorretro
{
  using System;
  using System.Runtime.CompilerServices;
  using Calbelia;
  using Calbelia.Diagnostics;
  using Calbelia.Diagnostics.Log;
  using Calbelia.IO;
  using Calbelia.Pen.Lpls;
  using Calbelia.Pen.Lpls.DockingEngine;
  using Calbelia.Pen.Lpls.StorageApi;
  using Calbelia.Pen.Lpls.PaperApi;

  public class Controller : IController, IDisposable
  {
    private IPenManager m_penManager;

    private IStrokeStorage m_strokeStorage;

    private IPaperManager m_paperManager;

    [NonSerialized]
    private static Log Log = new Log();

    /// <summary>
    /// Returns the instance itself, so the lazy getters, Dispose and the Synchronized event
    /// accessors all contend for the same lock.
    /// </summary>
    public object SyncRoot
    {
      get { return this; }
    }

    private EventHandler m_disposingHandler;

    public event EventHandler Disposing
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        m_disposingHandler += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        m_disposingHandler -= value;
      }
    }

    private EventHandler m_disposedHandler;

    public event EventHandler Disposed
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        m_disposedHandler += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        m_disposedHandler -= value;
      }
    }

    public override string ToString()
    {
      return PlatformId.ToString();
    }

    public PlatformId PlatformId
    {
      get { return PlatformId.Lorretro; }
    }

    public IPenManager PenManager
    {
      get
      {
        // The outer check skips locking once the manager exists. The inner check stops two threads
        // that both saw null from each building one.
        if (m_penManager == null)
          lock (SyncRoot)
            if (m_penManager == null)
              m_penManager = new DockingEngine.PenManager();
        return m_penManager;
      }
    }
    public IStrokeStorage StrokeStorage
    {
      get
      {
        if (m_strokeStorage == null)
          lock (SyncRoot)
            if (m_strokeStorage == null)
              m_strokeStorage = new StorageApi.StrokeStorage();
        return m_strokeStorage;
      }
    }

    public IPaperManager PaperManager
    {
      get
      {
        if (m_paperManager == null)
          lock (SyncRoot)
            if (m_paperManager == null)
              m_paperManager = new PaperApi.PaperManager();
        return m_paperManager;
      }
    }

    /// <summary>
    /// Unlike the other properties, this builds a new handler on every read and neither caches nor
    /// disposes it.
    /// </summary>
    public IPgcHandler PgcHandler
    {
      get
      {
        return new DockingEngine.PgcHandler();
      }
    }

    ~Controller()
    {
      // Passing false makes the finalizer do nothing, so handlers and managers are never touched
      // from the finalizer thread.
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (m_disposingHandler != null)
          m_disposingHandler(this, EventArgs.Empty);
        IPenManager pen;
        // Fields are taken and cleared under the lock, but the pen manager is disposed after the
        // lock is released.
        lock (SyncRoot)
        {
          pen = m_penManager;
          m_penManager = null;
          m_strokeStorage = null;
          m_paperManager = null;
        }
        if (pen != null)
          pen.Dispose();
        if (m_disposedHandler != null)
          m_disposedHandler(this, EventArgs.Empty);
        // Forces a full collection before returning; the returned byte count is discarded.
        GC.GetTotalMemory(true);
      }
    }

    public void RegisterForShutDown(ProcessShutDown processShutDown)
    {
      // Each entry pairs a COM server path with PostQuitMessage and the value 5 * 1000, which is
      // 5000.
      processShutDown.Add(PathServices.GetComServerPath(typeof(Evmetix.Lorretro.DockingEngine.PenManagerClass)), new ProcessShutDown.Handler(ProcessShutDown.PostQuitMessage), 5 * 1000);
      processShutDown.Add(PathServices.GetComServerPath(typeof(Evmetix.Lorretro.NotificationHandler.DataHandlerClass)), new ProcessShutDown.Handler(ProcessShutDown.PostQuitMessage), 5 * 1000);
    }

  }
}
