#region using
using System;
using System.Runtime.CompilerServices;
using Calbelia;
using Calbelia.Pen.Device;
#endregion

namespace Calbelia.Pen.PenSettings
{
	/// Stores all the events used by the PenSettings library.
	public class PenSettingsEvent
	{
    [NonSerialized]
    static private Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();

		#region private fields
		/// <summary>
		/// Both flags start clean. They change only through the properties below, which raise
		/// DirtyData on an actual change.
		/// </summary>
		private bool m_penDataDirty = false;
		private bool m_globalDataDirty = false;

		#endregion

		#region events
		#region NewPenSelected
		/// <summary>
		/// Backing field for NewPenSelected. It is null while nobody is subscribed, and the raising
		/// method checks for that before invoking it.
		/// </summary>
		private PenHandler _NewPenSelected;

		/// <summary>
		/// Occurs when a new pen is made the pen selection.
		/// </summary>
		public event PenHandler NewPenSelected
		{
			// Synchronized locks on this instance, so adding and removing handlers from different
			// threads cannot lose a handler while the delegate is combined. Every accessor pair
			// below follows the same rule.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			  _NewPenSelected += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			  _NewPenSelected -= value;
			}
		}
		#endregion
		#region LoadPenSelection
		private LoadPenHandler _LoadPenSelection;

		/// <summary>
		/// Occurs when a new pen is loaded in the pen selection.
		/// </summary>
		public event LoadPenHandler LoadPenSelection
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			  _LoadPenSelection += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			  _LoadPenSelection -= value;
			}
		}
		#endregion
		#region ApplyPenSelection
		private PenHandler _ApplyPenSelection;

		/// <summary>
		/// Occurs when pen be applied.
		/// </summary>
		public event PenHandler ApplyPenSelection
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			  _ApplyPenSelection += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			  _ApplyPenSelection -= value;
			}
		}
		#endregion
		#region new engine
		/// <summary>
		/// The field name differs from the event name. EngineChanged is backed by _NewEngine, and
		/// PenChanged by _NewPen.
		/// </summary>
		private DeviceEngineHandler _NewEngine;

		/// <summary>
		/// Occurs when a new engine is made the selection.
		/// </summary>
		public event DeviceEngineHandler EngineChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			  _NewEngine += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			  _NewEngine -= value;
			}
		}
		#endregion
		#region new pen
		private PenHandler _NewPen;

		/// <summary>
		/// Occurs when a new pen is made the selection.
		/// </summary>
		public event PenHandler PenChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			  _NewPen += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			  _NewPen -= value;
			}
		}
		#endregion
	  #region SameAddress
		private AddressHandler _SameAddress;

		/// <summary>
		/// Occurs when the address sent to the pen by the control panel 
    /// is the same as the one it already contains.
		/// </summary>
		public event AddressHandler SameAddress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			  _SameAddress += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			  _SameAddress -= value;
			}
		}
		#endregion
	  #region EnableControls
		private PenHandler _EnableControls;

		/// <summary>
		/// Occurs when the controls should be enabled.
		/// </summary>
		public event PenHandler EnableControls
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			  _EnableControls += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			  _EnableControls -= value;
			}
		}
		#endregion
		#region DisableControls
		private PenHandler _DisableControls;

		/// <summary>
		/// Occurs when the controls should be disabled.
		/// </summary>
		public event PenHandler DisableControls
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			  _DisableControls += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			  _DisableControls -= value;
			}
		}
		#endregion
		#region ClearSelection
		private Delegates.Void _ClearSelection;

		/// <summary>
		/// Occurs when controls should be cleared.
		/// </summary>
		public event Delegates.Void ClearSelection
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _ClearSelection += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _ClearSelection -= value; }
		}
		#endregion
		#region DirtyData
		private DirtyDataHandler _DirtyDataChanged;

		/// <summary>
		/// Occurs when some data are modified.
		/// </summary>
		public event DirtyDataHandler DirtyData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _DirtyDataChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _DirtyDataChanged -= value; }
		}
		#endregion
		#region DownloadStarted
		private SynchronizationHandler _DownloadStarted;

		/// <summary>
		/// Occurs when a download information started.
		/// </summary>
		public event SynchronizationHandler DownloadStarted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _DownloadStarted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _DownloadStarted -= value; }
		}
		#endregion
		#region DownloadDone
		private SynchronizationHandler _DownloadDone;

		/// <summary>
		/// Occurs when a download information ended.
		/// </summary>
		public event SynchronizationHandler DownloadDone
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _DownloadDone += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _DownloadDone -= value; }
		}
		#endregion
		#endregion

    #region handling pen data dirty flag
    /// <summary>
    /// Setting the same value again raises nothing. DirtyData always receives both flags, pen first
    /// and then global, not just the one that changed.
    /// </summary>
    public Boolean IsPenDataDirty
    {
      get
      {
        return this.m_penDataDirty;
      }
      set
      {
        if (this.m_penDataDirty != value)
        {
          this.m_penDataDirty = value;
          if (this._DirtyDataChanged != null)
            this._DirtyDataChanged(this.m_penDataDirty, this.m_globalDataDirty);
        }
      }
    }
    #endregion
    #region handling global data dirty flag
    public Boolean IsGlobalDataDirty
    {
      get
      {
        return this.m_globalDataDirty;
      }
      set
      {
        if (this.m_globalDataDirty != value)
        {
          this.m_globalDataDirty = value;
          if (this._DirtyDataChanged != null)
            this._DirtyDataChanged(this.m_penDataDirty, this.m_globalDataDirty);
        }
      }
    }
    #endregion
    #region handling "both" data dirty flag
    /// <summary>
    /// Reads true if either flag is set. Setting writes both flags and raises DirtyData once. For
    /// example, with pen true and global false, setting false gives a single call with (false,
    /// false).
    /// </summary>
    public Boolean IsDataDirty
    {
      get
      {
        return this.m_penDataDirty || this.m_globalDataDirty;
      }
      set
      {
        if ((this.m_penDataDirty != value) || (this.m_globalDataDirty != value))
        {
          this.m_penDataDirty = value;
          this.m_globalDataDirty = value;
          if (this._DirtyDataChanged != null)
            this._DirtyDataChanged(this.m_penDataDirty, this.m_globalDataDirty);
        }
      }
    }
    #endregion

    #region Event methods
    /// <summary>
    /// Raises the <see cref="NewPenSelected"/> event
    /// </summary>
    /// <param name="pen"></param>
    public void OnNewPenSelected(IPen pen)
    {
      // With no subscribers, raising is a no-op; the same holds for every On method here.
      if (_NewPenSelected != null) _NewPenSelected(pen);
    }
    /// <summary>
    /// Raises the <see cref="LoadPenSelection"/> event.
    /// </summary>
    /// <param name="pen"></param>
    /// <param name="overloadPenEditedData"></param>
		public void OnLoadPenSelection(IPen pen, Boolean overloadPenEditedData)
		{
      // Handlers run before the flag is cleared, so during the event IsPenDataDirty still reports
      // unsaved edits. If a handler throws, the flag stays set. The pen flag is reset only when
      // edited data is overloaded, and the global flag is never touched here.
      if (_LoadPenSelection != null) _LoadPenSelection(pen, overloadPenEditedData);
      if (overloadPenEditedData)
        this.IsPenDataDirty = false;
		}

		/// <summary>
		/// Raises the <see cref="ApplyPenSelection"/> event.
		/// </summary>
		/// <param name="pen"></param>
		/// <param name="globalDataOnly"></param>
		public void OnApplyPenSelection(IPen pen, Boolean globalDataOnly)
		{
			// Handlers receive only the pen, not globalDataOnly. The dirty flags are cleared after
			// the handlers return, so an exception from a handler leaves them set.
			if (_ApplyPenSelection != null) _ApplyPenSelection(pen);
			if (globalDataOnly)
				this.IsGlobalDataDirty = false;	//all controls should have been applied
			else
				this.IsDataDirty = false;				//we can assume pen data and global data were applied
		}

    /// <summary>
		/// Raises the <see cref="SameAddress"/> event.
		/// </summary>
		/// <param name="streetLine1"></param>
		/// <param name="streetLine2"></param>
		/// <param name="postalCode"></param>
		/// <param name="city"></param>
		/// <param name="state"></param>
		/// <param name="country"></param>
    public void OnSameAddress(String streetLine1, 
                              String streetLine2, 
                              String postalCode, 
                              String city, 
                              String state, 
                              String country)
    {
      if (_SameAddress != null) 
        _SameAddress(streetLine1, streetLine2, postalCode, city, state, country);
    }
    /// <summary>
    /// Raises the <see cref="EngineChanged"/> event.
    /// </summary>
    /// <param name="engine"></param>
    public void OnEngineChanged(IEngine engine)
    {
      if (_NewEngine != null) _NewEngine(engine);
    }
    /// <summary>
    /// Raises the <see cref="PenChanged"/> event.
    /// </summary>
    /// <param name="pen"></param>
    public void OnPenChanged(IPen pen)
    {
      if (_NewPen != null) _NewPen(pen);
    }
    /// <summary>
    /// Raises the <see cref="EnableControls"/> event.
    /// </summary>
    /// <param name="pen"></param>
    public void OnEnableControls(IPen pen)
    {
      if (_EnableControls != null) _EnableControls(pen);
    }
    /// <summary>
    /// Raises the <see cref="DisableControls"/> event.
    /// </summary>
    /// <param name="pen"></param>
    public void OnDisableControls(IPen pen)
    {
      // A null pen is logged as null instead of reading Id, and handlers still receive the null
      // pen.
      Log.MethodEntry((pen == null)? (Object)null : pen.Id);

      if (_DisableControls != null) _DisableControls(pen);
    }
    /// <summary>
    /// Raises the <see cref="ClearSelection"/> event.
    /// </summary>
    public void OnClearSelection()
		{
			if (_ClearSelection != null) _ClearSelection();
		}
    /// <summary>
    /// Raises the <see cref="DownloadStarted"/> event.
    /// </summary>
    /// <param name="synch"></param>
    public void OnDownloadStarted(ISynchronization synch)
    {
      if (_DownloadStarted != null)
        _DownloadStarted(synch);
    }
    /// <summary>
    /// Raises the <see cref="DownloadDone"/> event.
    /// </summary>
    /// <param name="synch"></param>
    public void OnDownloadDone(ISynchronization synch)
    {
      if (_DownloadDone != null)
        _DownloadDone(synch);
    }
    #endregion
  }
}
