/*
 * Adapts the Lorretro pen COM objects to the platform-neutral docking-engine interfaces. Pen holds
 * one device pen and forwards most calls to it, wrapping each returned device object in a matching
 * adapter on every call. Where this platform lacks a feature, Pen answers with fixed values, null
 * or NotSupportedException. Clock values travel as seconds plus milliseconds counted from
 * Evmetix.Constants.UtcReference and are converted to and from DateTime here. Pens and
 * PenEnumerator expose the device pen collection with zero-based indexing and Pen-wrapped items.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Platform = Calbelia.Pen.Lpls.Platform;

using PenLog = Calbelia.Diagnostics.Log.Log;

namespace Calbelia.Pen.Lorretro.DockingEngine
{
    using Lorretro = Evmetix.Lorretro;
    
    /// <summary>
    /// Keeps no state of its own besides the logger, so every property read and method call goes
    /// through to the device pen given to the constructor.
    /// </summary>
    public class Pen : Calbelia.Pen.Lpls.DockingEngine.IPen
    {
        public Pen(Lorretro.DockingEngine.IPen lplsObject) 
        {
            m_lplsObject = lplsObject;
        }
        
        #region properties
        /// <summary>
        /// Resolves the controller by looking up this pen's PlatformId, which is always Lorretro,
        /// in the shared Platform registry.
        /// </summary>
        public Calbelia.Pen.Lpls.IController LplsController
        {
            get { return Platform.Instance[PlatformId]; }
        }
        
        public Calbelia.Pen.Lpls.PlatformId PlatformId
        {
            get { return Calbelia.Pen.Lpls.PlatformId.Lorretro; }
        }
        
        public Calbelia.Pen.Lpls.DockingEngine.PenType Type
        {
            // The neutral PenType is built from the raw numeric value of the device type enum, so
            // the two enumerations are matched by number, not by name.
            get { return new Calbelia.Pen.Lpls.DockingEngine.PenType((int)m_lplsObject.Type); }
        }
        
        public string Id
        {
            get { return m_lplsObject.Id; }
        }
        
        public string Brand
        {
            get { return m_lplsObject.Brand; }
        }
        
        public bool Docked
        {
            get { return m_lplsObject.Docked; }
        }
        
        public Calbelia.Pen.Lpls.DockingEngine.ITestCommands TestCommands
        {
            // Builds a fresh TestCommands wrapper on every read; InitClock bypasses it and uses
            // the device test commands directly.
            get { return new TestCommands(m_lplsObject.TestCommands); }
        }
        
        public Calbelia.Pen.Lpls.DockingEngine.BearerEnum Bearer
        {
            get { return m_lplsObject.Bearer; }
        }
        
        /// <summary>
        /// This and the next three capability flags are fixed answers for this platform, not values
        /// read from the pen.
        /// </summary>
        public bool HasGlobalTemplateSupport
        {
            get { return false; }
        }
        
        public bool HasBluetoothSupport
        {
            get { return true; }
        }
        
        public bool IsLocalStrokesRemovalSelective
        {
            get { return true; }
        }
	
	public bool HasLogicalPageList
	{
		get {return false;}
	}
	
	public string LastDownloadTimeStamp
	{
		// Not available on this platform; both accessors throw NotSupportedException.
		get {throw new NotSupportedException();}
		set {throw new NotSupportedException();}
	}
	#endregion properties
	
	#region methods
        public DateTime UtcClock {
        	get
        	{
        		// Reads the pen clock as whole seconds plus a millisecond part and adds both to
        		// the reference epoch; e.g. 100 seconds and 250 milliseconds give UtcReference +
        		// 100.25 s.
        		Clocks clocks = new Clocks(m_lplsObject.GetClocks());
        		DateTime utcClock = Evmetix.Constants.UtcReference;
        		utcClock = utcClock.AddSeconds(clocks.DasClockSeconds);
        		utcClock = utcClock.AddMilliseconds(clocks.DasClockMilliseconds);
        		return utcClock;
        	}
        	set
        	{
        		// Splits the offset from the reference epoch into whole seconds and a millisecond
        		// remainder, the same pair the getter adds back; e.g. 12.5 s gives 12 and 500, and
        		// any part below a millisecond is dropped by the int cast.
        		TimeSpan clockDif = value - Evmetix.Constants.UtcReference;
	    		double totalSeconds = clockDif.TotalSeconds;
        	    	int clockSeconds = (int)totalSeconds;
            		int clockMilliseconds = (int)(1000.0 * (totalSeconds - Math.Floor(totalSeconds)));
    	        	
    	        	m_lplsObject.SetDasClock(clockSeconds, clockMilliseconds);
        	}
        }
        
	public Calbelia.Pen.Lpls.DockingEngine.IUserData GetUserData()
	{
        	return new UserData(m_lplsObject.GetUserData());
	}
	
	public void SetUserData(Calbelia.Pen.Lpls.DockingEngine.IUserData pVal)
	{
        	// Expects the UserData adapter returned by GetUserData, because it unwraps that
        	// class's Handle; for any other IUserData the as cast yields null and the Handle
        	// access throws.
        	m_lplsObject.SetUserData((pVal as UserData).Handle);
	}
	
	public Calbelia.Pen.Lpls.DockingEngine.IOutbox GetOutbox()
	{
		// This platform has no outbox; callers get null rather than an exception.
		return null;
	}
	
	public Calbelia.Pen.Lpls.DockingEngine.IPageList GetPageList()
	{
        	return new PageList(m_lplsObject.GetPageList());
	}
	
	public Calbelia.Pen.Lpls.DockingEngine.IDataHandler LocalCopy()
	{
        	return new DataHandler(m_lplsObject.LocalCopy());
	}
	
	public Calbelia.Pen.Lpls.DockingEngine.IAddressShortcuts GetAddressShortcuts()
	{
		throw new NotSupportedException();
	}
	
	public void SetAddressShortcuts(Calbelia.Pen.Lpls.DockingEngine.IAddressShortcuts pVal)
	{
		throw new NotSupportedException();
	}
	
	public Calbelia.Pen.Lpls.DockingEngine.IBatteryStatus GetBatteryStatus()
	{
        	return new BatteryStatus(m_lplsObject.GetBatteryStatus());
	}
	
	public Calbelia.Pen.Lpls.DockingEngine.IMemoryStatus GetMemoryStatus()
	{
        	// Merges two separate device queries, parameter memory first and stroke memory second,
        	// into one status object.
        	return new MemoryStatus(m_lplsObject.GetParameterMemoryStatus(), m_lplsObject.GetStrokeMemoryStatus());
	}
	
	public Calbelia.Pen.Lpls.DockingEngine.IRevisions GetRevisions()
	{
        	return new Revisions(m_lplsObject.GetRevisions());
	}
	
	public Calbelia.Pen.Lpls.DockingEngine.IPairedDevices GetPairedDevices()
	{
        	return new PairedDevices(m_lplsObject.GetPairedDevices());
	}
	
	public void GetTime(out int timeSecond, out int timeMilliSecond)
	{
		throw new NotSupportedException();
	}
	
	public bool AllowAccess()
	{
	        return m_lplsObject.AllowAccess();
	}
	
	public bool TemplateUpdateNeeded()
	{
		// Fixed answer for this platform; the global update below does nothing, in line with
		// HasGlobalTemplateSupport being false.
		return true;
	}
	
	public void GlobalTemplateUpdate()
	{
		// Do nothing
	}
	
	public bool LocalTemplateUpdateAvailable()
	{
	        return m_lplsObject.LocalTemplateUpdateAvailable();
	}
	
	public void LocalTemplateUpdate()
	{
        	m_lplsObject.LocalTemplateUpdate();
	}
	
	//Lorretro-only methods
	
	public bool RegisterPassword(string password)
	{
		return m_lplsObject.RegisterPassword(password);
	}
	
	public void UnregisterPassword()
	{
		// Logs the call with this pen's Id before forwarding; AllowAccessWithPassword also reaches
		// this method when it unregisters a pad.
		Log.MethodEntryId(Id);
		m_lplsObject.UnregisterPassword();
	}
	
	public bool IsPasswordSet()
	{
		return m_lplsObject.IsPasswordSet();
	}
	
	public bool IsPasswordRegistered()
	{
		return m_lplsObject.IsPasswordRegistered();
	}
	
	public bool SetPassword(string newPassword)
	{
		return m_lplsObject.SetPassword(newPassword);
	}
	
	public bool ChangePassword(string oldPassword, string newPassword)
	{
		return m_lplsObject.ChangePassword(oldPassword, newPassword);
	}
	
	public bool RemovePassword(string pass)
	{
		return m_lplsObject.RemovePassword(pass);
	}
	
	public void SetPasswordHint(string passwordHint)
	{
		m_lplsObject.SetPasswordHint(passwordHint);
	}
	
	public string GetPasswordHint()
	{
		return m_lplsObject.GetPasswordHint();
	}
	
	public bool IsLocked()
	{
		return m_lplsObject.IsLocked();
	}
	
	public void RemoveAllStrokes()
	{
		m_lplsObject.RemoveAllStrokes();
	}
	
	public void RemoveAllLocalStrokes()
	{
		m_lplsObject.RemoveAllLocalStrokes();
	}
	
	public int GetPressureMin()
	{
		return m_lplsObject.GetPressureMin();
	}
	
	public int GetPressureMax()
	{
		return m_lplsObject.GetPressureMax();
	}
	
	public bool GetGarbageCollection()
	{
		throw new NotSupportedException();
	}
	
	public void SetGarbageCollection(bool val)
	{
		throw new NotSupportedException();
	}
	
	public int GetAutoPowerOff()
	{
		return m_lplsObject.GetAutoPowerOff();
	}
	
	public void SetAutoPowerOff(int val)
	{
		m_lplsObject.SetAutoPowerOff(val);
	}
	
	public bool NeedsEplsActivation()
	{
		throw new NotSupportedException();
	}
	
	public bool StartEplsActivation()
	{
		throw new NotSupportedException();
	}
	
	public void CompleteEplsActivation()
	{
		throw new NotSupportedException();
	}
	
	public void CompleteEplsActivationWithAuthentication(string user, string psw)
	{
		throw new NotSupportedException();
	}
	
	public void SetAllowPenDisconnectBt(bool value)
	{
		m_lplsObject.SetAllowPenDisconnectBt(value);
	}

	public bool GetAllowPenDisconnectBt()
	{
		return m_lplsObject.GetAllowPenDisconnectBt();
	}
	
	public void DisconnectBt()
	{
		m_lplsObject.DisconnectBt();
	}
	
	public void SetAllowWrite(bool value)
	{
		m_lplsObject.SetAllowWrite(value);
	}
	
	public bool GetAllowWrite()
	{
		return m_lplsObject.GetAllowWrite();
	}

	public void SetMmiState(Calbelia.Pen.Lpls.DockingEngine.MmiState newState)
	{
		m_lplsObject.SetMmiState(newState);
	}
	
	public string GetBtPin()
	{
		return m_lplsObject.GetBtPin();
	}
	
	public void SetBtPin(string pVal)
	{
		m_lplsObject.SetBtPin(pVal);
	}
	
	public object GetManufacturerData()
	{
		return m_lplsObject.GetManufacturerData();
	}

	public void SetDiscoverableAllowed(bool newVal)
	{
		m_lplsObject.SetDiscoverableAllowed(newVal);
	}
	
	public bool GetDiscoverableAllowed()
	{
		return m_lplsObject.GetDiscoverableAllowed();
	}
	
	public void SetBtEnabled(bool newVal)
	{
		m_lplsObject.SetBtEnabled(newVal);
	}
	
	public bool GetBtEnabled()
	{
		return m_lplsObject.GetBtEnabled();
	}
	
        //Methods used to implement multiple-pen support
        
        public bool IsPasswordValid(string password)
        {
	        // A rejected password surfaces either as ArgumentException or as an access-not-allowed
	        // COM error, and both map to false; every other COM error is rethrown to the caller.
	        try
	        {
        		//we use pass->pass to verify, since this will definitely succeed if
	        	//the password is zero length (which is allowed on Lpls30 pens)
	        	return m_lplsObject.ChangePassword(password, password);
	        }
	        catch (ArgumentException)
	        {
	        	return false;
	        }
    		catch (System.Runtime.InteropServices.COMException e)
    		{
     			//This should never happen
    			if (e.ErrorCode == (int)Calbelia.Pen.Lpls.ErrorCode.EVMETIX_E_PEN_ACCESS_NOT_ALLOWED)
    			{
    				return false;
    			}
    			throw;
    		}
	}
        
        public bool AllowAccessWithPassword(string password, bool savePin)
        {
	        try
	        {
	        	// Success or refusal normally comes from the pen's own return value; only COM
	        	// failures are handled below, and other exception types propagate.
	        	return m_lplsObject.AllowAccessWithPassword(password, savePin);
	        }
    		catch (System.Runtime.InteropServices.COMException e)
    		{
	        	Calbelia.Pen.Lpls.ErrorCode errCode = (Calbelia.Pen.Lpls.ErrorCode)e.ErrorCode;
	        	
			// An outdated-pad error is not treated as failure; the code instead brings password
			// registration into line with savePin. Example: savePin true while not registered
			// gives RegisterPassword(password); savePin false while registered first checks the
			// password, then unregisters.
			if (errCode == Calbelia.Pen.Lpls.ErrorCode.OUTDATEDPAD)
			{
				//BTP 1116 - proceed anyway only if the pad is otherwise valid
				if (savePin == m_lplsObject.IsPasswordRegistered())
				{
					//pad is valid and already in desired state
			        	return true;
				}

				//We want to update the register/unregister state of the new pad	
				if (savePin)
				{
				        return m_lplsObject.RegisterPassword(password);
				}

				//determine whether old pad is correct				
				if (!IsPasswordValid(password))
				{
					// Wrong password: the registration state is left unchanged.
					return false;
				}

				UnregisterPassword();
				return true;
			}
		        // Any other COM error code denies access.
		        return false;
    		}
    	}
    	
        public DateTime InitClock(out bool clockSet)
        {
        	Lorretro.DockingEngine.ITestCommands tc = m_lplsObject.TestCommands;
        	int bootStatus;
    		int clockSource;
    		int secs;
    		int millisecs;
    		int isDasClockOk;
	    	// Only the last output, the pen's clock status, is used; boot status, clock source and
	    	// the pen time are read and discarded.
	    	tc.GetTimeVerbose(out bootStatus, out clockSource, out secs, out millisecs, out isDasClockOk);

    		DateTime now = DateTime.UtcNow;
    		// A zero status sets clockSet and writes the host's current UTC time to the pen
    		// through UtcClock; the same host time is returned either way.
    		clockSet = (isDasClockOk == 0);
    		if (clockSet) UtcClock = now;

    		return now;
    	}

	#endregion
		
	/// <summary>
	/// Thin view over the pen's clock object, used only by the UtcClock getter.
	/// </summary>
	private class Clocks
	{
		public Clocks(Lorretro.DockingEngine.IClocks lplsObject) {m_lplsObject = lplsObject;}
		
		public int DasClockSeconds        { get {return m_lplsObject.DasClockSeconds;} }
		public int DasClockMilliseconds   { get {return m_lplsObject.DasClockMilliseconds;} }
		
		private Lorretro.DockingEngine.IClocks m_lplsObject;
	}

	/// <summary>
	/// The device pen every member forwards to; assigned once in the constructor.
	/// </summary>
	private Lorretro.DockingEngine.IPen m_lplsObject;
	/// <summary>
	/// Logger created per wrapper and used by UnregisterPassword.
	/// </summary>
	[NonSerialized] private PenLog Log = new PenLog();
	
    }
        
    /// <summary>
    /// Wraps the device collection's enumerator so foreach over Pens yields Pen adapters instead of
    /// raw device objects.
    /// </summary>
    public class PenEnumerator : IEnumerator
    {
	public PenEnumerator(IEnumerator lplsObject) {m_lplsObject = lplsObject;}
	
	#region IEnumerator Members

	public object Current
	{
		// Builds a new Pen on every read, so two reads at the same position give distinct objects;
		// an item that is not a device pen gives a Pen wrapping null because of the as cast.
		get {return new Pen(m_lplsObject.Current as Lorretro.DockingEngine.IPen);}
	}
	
	public bool MoveNext()
	{
        	return m_lplsObject.MoveNext();
	}
	
	public void Reset()
	{
        	m_lplsObject.Reset();
	}
	
	#endregion
    	
    	private IEnumerator m_lplsObject;
    }
    
    public class Pens : Calbelia.Pen.Lpls.DockingEngine.IPens, IEnumerable
    {
	public Pens(Lorretro.DockingEngine.IPens lplsObject) {m_lplsObject = lplsObject;}
	
	#region Calbelia.Pen.Lpls.DockingEngine.IPens Members

	public int Count
	{
		get {return m_lplsObject.Count;}
	}
	
	public Calbelia.Pen.Lpls.DockingEngine.IPen this[int index]
	{
		// Callers index from zero while the device Item starts at one, so index 0 reads Item(1)
		// and Count - 1 reads the last pen.
		get {return new Pen(m_lplsObject.Item(index + 1) as Lorretro.DockingEngine.IPen);}
	}
	
	#endregion
	#region System.Collections.IEnumerable Members

	public IEnumerator GetEnumerator()
	{
		return new PenEnumerator(m_lplsObject.GetEnumerator());
	}
	#endregion
	
    	private Lorretro.DockingEngine.IPens m_lplsObject;
    }
    
}
