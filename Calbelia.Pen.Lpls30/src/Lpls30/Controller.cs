/*
 * Provides the Lpls30 platform controller. Its pen manager, stroke storage and paper manager are
 * each created on first access, using double-checked locking on SyncRoot. Dispose raises
 * Disposing, clears all three through Reset, raises Disposed and then forces a full garbage
 * collection. The finalizer path does none of this. RegisterForShutDown separately registers two
 * COM server paths with a process shutdown helper.
 */
namespace Calbelia.Pen.Lpls30
{
   using Evmetix.Lpls30.DockingEngine;
   using Evmetix.Lpls30.NotificationHandler;
   using System;
   using System.Runtime.CompilerServices;

   public class Controller : Calbelia.Pen.Lpls.IController, IDisposable
   {
      /* fields */
      [NonSerialized]
      static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

      Calbelia.Pen.Lpls.DockingEngine.IPenManager m_penManager;
      Calbelia.Pen.Lpls.StorageApi.IStrokeStorage m_strokeStorage;
      Calbelia.Pen.Lpls.PaperApi.IPaperManager m_paperManager;

      /* properties */
      public object SyncRoot
      {
         get
         {
            // SyncRoot is the controller itself, so outside code that locks on the controller
            // contends with lazy creation and Reset.
            return this;
         }
      }

      /* events */
      public event EventHandler Disposing;

      public event EventHandler Disposed;
      /* methods */
      public override string ToString()
      {
         return PlatformId.ToString();
      }

      /* Lpls.IController Members */
      public Calbelia.Pen.Lpls.PlatformId PlatformId
      {
         get
         {
            return Calbelia.Pen.Lpls.PlatformId.WindowsLpls30;
         }
      }

      public Calbelia.Pen.Lpls.DockingEngine.IPenManager PenManager
      {
         get
         {
            // The outer check skips the lock once the manager exists. The inner check keeps two
            // threads that both saw null from creating two managers.
            if (m_penManager == null)
            {
               lock (SyncRoot)
               {
                  if (m_penManager == null)
                  {
                     m_penManager = new Calbelia.Pen.Lpls30.DockingEngine.PenManager();
                  }
               }
            }

            return m_penManager;
         }
      }

      public Calbelia.Pen.Lpls.StorageApi.IStrokeStorage StrokeStorage
      {
         get
         {
            if (m_strokeStorage == null)
            {
               lock (SyncRoot)
               {
                  if (m_strokeStorage == null)
                  {
                     m_strokeStorage = new Calbelia.Pen.Lpls30.StorageApi.StrokeStorage();
                  }
               }
            }

            return m_strokeStorage;
         }
      }

      public Calbelia.Pen.Lpls.PaperApi.IPaperManager PaperManager
      {
         get
         {
            if (m_paperManager == null)
            {
               lock (SyncRoot)
               {
                  if (m_paperManager == null)
                  {
                     m_paperManager = new Calbelia.Pen.Lpls30.PaperApi.PaperManager();
                  }
               }
            }

            return m_paperManager;
         }
      }

      public Calbelia.Pen.Lpls.DockingEngine.IPgcHandler PgcHandler
      {
         get
         {
            throw new NotSupportedException();
         }
      }

      ~Controller()
      {
         // With false, Dispose(bool) does nothing, so a finalized controller raises no events and
         // disposes no pen manager.
         this.Dispose(false);
      }

      public void Dispose()
      {
         this.Dispose(true);
         // After an explicit Dispose the finalizer will not run.
         GC.SuppressFinalize(this);
      }

      void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (Disposing != null)
            {
               Disposing(this, EventArgs.Empty);
            }

            // Disposing handlers still see the existing managers. Any handler of Disposed that
            // reads a manager property gets a newly created instance, because the fields are null
            // by then.
            this.Reset();

            if (Disposed != null)
            {
               Disposed(this, EventArgs.Empty);
            }

            // Passing true forces a collection before returning, and the returned byte count is
            // discarded.
            GC.GetTotalMemory(true);
         }
      }

      public void RegisterForShutDown(Calbelia.Diagnostics.ProcessShutDown processShutDown)
      {
         // Each call passes PostQuitMessage and 5000 with the COM server path resolved from the
         // class type.
         processShutDown.Add(Calbelia.IO.PathServices.GetComServerPath(typeof(Evmetix.Lpls30.DockingEngine.PenManagerClass)),
             Calbelia.Diagnostics.ProcessShutDown.PostQuitMessage, 5000);

         processShutDown.Add(Calbelia.IO.PathServices.GetComServerPath(typeof(Evmetix.Lpls30.NotificationHandler.DataHandlerClass)),
             Calbelia.Diagnostics.ProcessShutDown.PostQuitMessage, 5000);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      void Reset()
      {
         Calbelia.Pen.Lpls.DockingEngine.IPenManager penManager;

         lock (SyncRoot)
         {
            // The pen manager is taken out under the lock and disposed after the lock is released.
            // Stroke storage and paper manager are only dropped, not disposed.
            penManager = m_penManager;

            m_penManager = null;
            m_strokeStorage = null;
            m_paperManager = null;
         }

         if (penManager != null)
         {
            ((IDisposable)penManager).Dispose();
         }
      }
   }
}
