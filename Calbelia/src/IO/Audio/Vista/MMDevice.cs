/*
 * Wraps an audio endpoint proxy so callers get a stable Id, a cached data flow, a lazily created
 * endpoint volume and property lookups, and can check or change the default device. The Id and
 * property store are read from the proxy when the object is built. Members that need live state go
 * through the Proxy accessor, which throws DeviceNotAvailableException once Dispose has cleared
 * the proxy. State changes come in through OnStateChanged and are passed to StateChanged
 * subscribers, on the UI thread of the given control when that control needs invoking. Equality is
 * by Id, so a device also equals a raw proxy with the same Id.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Calbelia.Diagnostics.Log;
using Calbelia.IO;
using Calbelia.IO.Audio;
using Calbelia.IO.Audio.Vista.Proxy;
using Calbelia.Runtime.InteropServices;

using MMDeviceProxy = Calbelia.IO.Audio.Vista.Proxy.MMDevice;

namespace Calbelia.IO.Audio.Vista
{
  public class MMDevice : IDisposable
  {
    public event MMDeviceStateHandler StateChanged;
    /// <summary>
    /// control may be null, in which case handlers run on the thread that raises the event. Passing
    /// DataFlow.All means the flow is unknown and is worked out on first read of DataFlow.
    /// </summary>
    public MMDevice(MMDeviceProxy proxy, DataFlow dataFlow, Control control)
    {
      ThisControl = control;
      m_proxy = proxy;
      m_id = proxy.Id;
      m_dataFlow = dataFlow;
      m_properties = proxy.Properties;
    }
    #region IDisposable Members
    public void Dispose()
    {
      // Swapping the proxy out atomically lets only one caller get past this point. Later or
      // concurrent calls see null and return, so cleanup runs at most once.
      MMDeviceProxy proxy = Interlocked.Exchange<MMDeviceProxy>(ref m_proxy, null);
      if (proxy == null)
      {
        return;
      }
      // The volume wrapper is built from the proxy's endpoint volume, so it is released before the
      // proxy itself.
      DisposeVolume();
      m_properties.Dispose(); m_properties = null;
      proxy.Dispose();
      GC.SuppressFinalize(this);
    }
    #endregion
    #region Equals Members
    public override bool Equals(object obj)
    {
      if (Object.ReferenceEquals(obj, null)) return false;

      if (Object.ReferenceEquals(this, obj)) return true;

      // Only Ids are compared, so two wrappers, or a wrapper and a proxy, for the same endpoint
      // are equal.
      if (obj is MMDeviceProxy)
      {
        return Id == (obj as MMDeviceProxy).Id;
      }
      return obj is MMDevice && Id == ((obj as MMDevice).Id);
    }
    public override int GetHashCode()
    {
      return Id.GetHashCode();
    }
    public override string ToString()
    {
      return FriendlyName;
    }
    #endregion
    #region Public Data Members
    public string Id
    {
      get { return m_id; }
    }
    public DeviceState State
    {
      get { return Proxy.State; }
    }
    public bool IsActive
    {
      get { return Proxy.State == DeviceState.Active; }
    }
    public Calbelia.Runtime.InteropServices.PropertyStore Properties
    {
      get { return m_properties; }
    }
    public string Description
    {
      get { return m_properties[PropertyKeys.Key(PropertyKeyId.Device_Description)].ToString(); }
    }
    public string AudioAdapterFriendlyName
    {
      get { return m_properties[PropertyKeys.Key(PropertyKeyId.Device_Audio_AdapterFriendlyName)].ToString(); }
    }
    public string FriendlyName
    {
      get { return m_properties[PropertyKeys.Key(PropertyKeyId.Device_Classic_FriendlyName)].ToString(); }
    }
    #endregion
    #region Public Method Members
    public bool IsDefault(Role role)
    {
      if(Log.IsVerboseEnabled)Log.MethodEntry(this);
      
      bool isDefault = false;
      // The default endpoint proxy is used only for this comparison and is disposed straight
      // after. Equals takes its proxy branch here.
      using(MMDeviceProxy defaultDevice = MMDeviceManager.Enumerator.DefaultAudioEndpoint(DataFlow, role))
      {
        isDefault = Equals(defaultDevice);
      }

      if(Log.IsVerboseEnabled)Log.MethodExit(isDefault);
      
      return isDefault;
    }
    public DataFlow DataFlow
    {
      get
      {
        // keep track of dataFlow locally since deviceState may change (e.g. from active to notpresent)
        // but proxy can fail(with COM_DISNT_EXIST) to return the new state in time before we are accessed,
        // therefore query dataFlow early and keep track in local variable
        if (m_dataFlow == DataFlow.All)
        {
          // The value is checked again inside the lock so that two threads racing here resolve it
          // only once.
          lock (this)
          {
            if (m_dataFlow == DataFlow.All)
            {
              m_dataFlow = GetDataFlow(Proxy, State);
            }
          }
        }
        return m_dataFlow;
      }
    }
    
    public MixerObjectType MixerObjectType
    {
      get { return MMDeviceManager.ToLegacy(DataFlow); }
    }

    public EndpointVolume EndpointVolume
    {
      get
      {
        if (m_masterVolume == null)
        {
          lock (this)
          {
            if (m_masterVolume == null)
            {
              // Built on first use and kept until Dispose releases it through DisposeVolume.
              m_masterVolume = new EndpointVolume(Proxy.EndpointVolume, FriendlyName);
            }
          }
        }
        return m_masterVolume;
      }
    }
    public static DataFlow GetDataFlow(MMDeviceProxy proxy)
    {
      return GetDataFlow(proxy, DeviceState.All);
    }
    /// <summary>
    /// Only render endpoints in the given state are searched. Any Id not found there is reported as
    /// Capture, including a render device whose current state does not match deviceState.
    /// </summary>
    public static DataFlow GetDataFlow(MMDeviceProxy proxy, DeviceState deviceState)
    {
      string deviceId = proxy.Id;
      Log.LogMethodEntry(deviceId);

      using (MMDeviceCollection deviceCollection = MMDeviceManager.Enumerator.AudioEndpoints(DataFlow.Render, deviceState))
      {
        for (int i = 0; i < deviceCollection.Count; i++)
        {
          if (deviceCollection[i].Id == deviceId)
          {
            return DataFlow.Render;
          }
        }
      }
      return DataFlow.Capture;      
    }
    /// <summary>
    /// obj2 is typed as object so a device can be compared with a proxy. Two nulls give true, and a
    /// null obj1 with a non-null obj2 gives false.
    /// </summary>
    public static bool operator ==(MMDevice obj1, object obj2)
    {
      return Object.ReferenceEquals(obj1, obj2) || ((object)obj1 != null) && obj1.Equals(obj2);
    }
    public static bool operator !=(MMDevice obj1, object obj2)
    {
      return !(obj1 == obj2);
    }
    public void SetDefault()
    {
      if(Log.IsInfoEnabled)Log.LogMethodEntry(this);
      
      if (State != DeviceState.Active)
      {
        throw new InvalidOperationException("Cannot set inactive device as default");
      }

      // The selection control finds this device's index within endpoints of the same flow and
      // selects it. It is disposed once the selection is made.
      using (SelectionControl selectionControl = new SelectionControl(DataFlow))
      {
        int index = selectionControl.GetDeviceIndex(this);
        selectionControl.SelectDevice(index);
      }
      Log.LogMethodExit();
    }
    #endregion
    #region Internal Methods
    internal void OnStateChanged(DeviceState newState)
    {
      if(Log.IsInfoEnabled)Log.LogMethodEntry(this, newState);
      
      RaiseEvent(StateChanged, newState);

      Log.LogMethodExit();
    }
    /// <summary>
    /// Property changes are only logged; no event is raised.
    /// </summary>
    internal void OnPropertyChanged(PropertyKey key)
    {
      if(Log.IsInfoEnabled)Log.LogMethodEntry(this);
    }
    #endregion
    #region Private Members
    MMDeviceProxy Proxy
    {
      get
      {
        MMDeviceProxy proxy = m_proxy;
        if(proxy == null)
        {
          throw new DeviceNotAvailableException();
        }

        return proxy;
      }
    }
    private void DisposeVolume()
    {
      EndpointVolume volume = Interlocked.Exchange(ref m_masterVolume, null);
      if (volume != null)
      {
        volume.Dispose();
      }
    }

    private void RaiseEvent(MMDeviceStateHandler handler, DeviceState newState)
    {
      if(handler == null)
      {
        return;
      }
      // BeginInvoke queues the handler on the control's thread and returns at once, so the raising
      // thread does not wait for subscribers.
      if (ThisControl != null && ThisControl.InvokeRequired)
      {
        ThisControl.BeginInvoke(handler, this, newState);
      }
      else
      {
        handler(this, newState);
      }
    }
    private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
    private MMDeviceProxy m_proxy;
    private string m_id;
    private DataFlow m_dataFlow;
    private EndpointVolume m_masterVolume;
    private Calbelia.Runtime.InteropServices.PropertyStore m_properties;
    private Control ThisControl;
    #endregion
  }
}
