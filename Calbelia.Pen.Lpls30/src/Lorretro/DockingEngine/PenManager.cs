/*
 * Adapts a Lorretro docking-engine PenManager, held in m_lplsObject, to the IPenManager interface
 * and reports the Stream platform. Pen lookups, the version string, the pad filter and
 * service-pack registration pass straight through to that object, and each pen or pen collection
 * it returns is wrapped in a new Pen or Pens. The private On methods take a pen id, fetch that pen
 * from the wrapped object, wrap it and raise the matching event. The network-service (Epls)
 * members are unsupported here.
 */
using Calbelia.Pen.Lpls.DockingEngine;
using System;

namespace Calbelia.Pen.Lorretro.DockingEngine
{
	public partial class PenManager : IPenManager, IDisposable
	{
        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization. It
        /// passes false to mark the call as coming from the finalizer.
        /// </summary>
        ~PenManager()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from calling Dispose(false) after cleanup has already run.
            GC.SuppressFinalize(this);
        }

        #region IPenManager implementation

        /// <summary>
        /// Every delegating member dereferences this field, so it must be assigned before any of
        /// them is used.
        /// </summary>
        private Evmetix.Lorretro.DockingEngine.PenManager m_lplsObject = null;

        public Calbelia.Pen.Lpls.PlatformId PlatformId
        {
            get
            {
                return Calbelia.Pen.Lpls.PlatformId.Stream;
            }
        }

        public event LocalCopyProgressHandler LocalCopyProgress;

        /// <summary>
        /// The empty accessors discard every handler, so subscribers to OutboxItemAdded are never
        /// called.
        /// </summary>
        public event OutboxItemAddedHandler OutboxItemAdded
        {
            add { }
            remove { }
        }

        public event PenDockedHandler PenDocked;

        public event UnsupportedPenDockedHandler UnsupportedPenDocked;

        public event PenUndockedHandler PenUndocked;

        public event PenUnlockedHandler PenUnlocked;

        public IPens Pens
        {
            get
            {
                // Each read builds a new Pens wrapper, so two reads return distinct objects.
                return new Pens(m_lplsObject.Pens);
            }
        }

        public string LplsVersion
        {
            get
            {
                return m_lplsObject.LplsVersion;
            }
        }

		public bool HasNetworkServiceSupport
		{
			get
			{
				return false;
			}
		}

        /// <summary>
        /// Reading throws NotSupportedException while assigning silently drops the value.
        /// EnableRedirection, EplsInfo and UseEpls1xActivation behave the same way.
        /// </summary>
        public string EplsHost
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
            }
        }

        public bool EnableRedirection
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
            }
        }

        public IEplsInfo EplsInfo
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
            }
        }

        public bool UseEpls1xActivation
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
            }
        }

		public bool PadFilterEnabled
		{
			get
			{
                return m_lplsObject.PadFilterEnabled;
			}
			set
			{
                m_lplsObject.PadFilterEnabled = value;
			}
		}

        public IPen GetPen(string Id)
        {
            return new Pen(m_lplsObject.GetPen(Id));
        }

        public IEplsInfo GetEplsInfo(string host)
        {
            throw new NotSupportedException();
        }

		public void RegisterTemplateServicePack(string filename)
		{
			m_lplsObject.RegisterTemplateServicePack(filename);
		}

		/// <summary>
		/// Counts pass through unchanged. For example, 40 of 100 strokes reaches handlers as 40 and
		/// 100.
		/// </summary>
		private void OnLocalCopyProgress(string penId, int receivedStrokes, int totalStrokes)
		{
			if (LocalCopyProgress != null)
			{
				LocalCopyProgress(this, new Pen(m_lplsObject.GetPen(penId)), receivedStrokes, totalStrokes);
			}
		}

        private void OnPenDocked(string penId)
        {
            if (PenDocked != null)
            {
                PenDocked(this, new Pen(m_lplsObject.GetPen(penId)));
            }
        }

        /// <summary>
        /// Unlike the other raisers, this one looks up no pen and forwards only the two strings.
        /// </summary>
        private void OnUnsupportedPenDocked(string penBrand, string supportedPspVersions)
        {
            if (UnsupportedPenDocked != null)
            {
                UnsupportedPenDocked(this, penBrand, supportedPspVersions);
            }
        }

        private void OnPenUnlocked(string penId)
        {
            if (PenUnlocked != null)
            {
                PenUnlocked(this, new Pen(m_lplsObject.GetPen(penId)));
            }
        }

        private void OnPenUndocked(string penId)
        {
            if (PenUndocked != null)
            {
                PenUndocked(this, new Pen(m_lplsObject.GetPen(penId)));
            }
        }

        #endregion
    }
}
