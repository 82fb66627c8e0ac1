/*
 * Wraps a DirectShow filter graph COM object. It creates the graph, lets callers add, connect and
 * disconnect filters or render a file, and controls playback, volume and position through
 * interfaces cast from that same object. Each graph edit is bracketed by StopForModification and
 * RunAfterModification, which stop and restart the graph only when m_isRunning is set; Run sets
 * this flag and Stop clears it. Completion arrives as a window message registered in
 * ConnectToDirectShow. Its handler reads the event and handles it asynchronously, raising Finished
 * when playback completes. Dispose unregisters the message and stops the graph.
 */
using System;
using Calbelia.Win32;
using Calbelia.IO.Audio.DirectShow.Interop;
using Calbelia.Diagnostics.Log;

namespace Calbelia.IO.Audio.DirectShow {
   public class GraphBuilder : Disposable {
      public event EventHandler Finished;

      public bool IsRunning { 
         get { return m_isRunning; }
      }
      
      public GraphBuilder() : base() {
         // Passing true to GetTypeFromCLSID makes it throw if the class is not registered. The
         // graph must exist before ConnectToDirectShow, which asks it for the media event
         // interface.
         m_graphBuilder = (IFilterGraphEx)Activator.CreateInstance(System.Type.GetTypeFromCLSID(Interop.Clsid.FilterGraph, true));
         ConnectToDirectShow();
      }

      /// <summary>
      /// The window message is released only on the disposing path, while stopping the graph and
      /// dropping the reference happen on both paths. GetTotalMemory(true) waits for a garbage
      /// collection before returning.
      /// </summary>
      protected override void Dispose(bool disposing) {
         Log.MethodEntry(disposing);
         if (disposing) {
            DisconnectFromDirectShow();
         }

         if (m_graphBuilder != null){
            (m_graphBuilder as IMediaControl).Stop();
            m_graphBuilder = null;
         }
         GC.GetTotalMemory(true);
         Log.MethodExit();
      }

      /// <summary>
      /// IBasicAudio volume is in hundredths of a decibel, from -10000 (silent) to 0 (full), and
      /// this property maps it to a 0..100 scale. The setter computes 5000*log10(v*0.99+1) - 10000:
      /// 100 gives 5000*2-10000 = 0, 0 gives -10000, and 50 gives about -1484. The getter inverts
      /// this: (10^((db+10000)/5000) - 1)/0.99, so 0 reads back as 99/0.99 = 100.
      /// </summary>
      public int Volume { 
         get { 
            long vol;
            Utils.ThrowExceptionOnError(this.BasicAudio.get_Volume(out vol));
            double db = Convert.ToDouble((int)vol);
            return Convert.ToInt32((1D / 0.99D) * ((Math.Pow(10, (Convert.ToDouble(db) + 10000) / 5000)) - 1));
         }
         set { 
            long vol = Convert.ToInt64(5000 * Math.Log10(Convert.ToDouble(value) / 100 * 99 + 1) - 10000);
            Utils.ThrowExceptionOnError(this.BasicAudio.put_Volume(vol));
         }
      }

      /// <summary>
      /// IMediaPosition positions are reference times in seconds.
      /// </summary>
      public double CurrentPosition {
         get { 
            double pos;
            MediaPosition.get_CurrentPosition(out pos);
            return pos;
         }
         set { 
            MediaPosition.put_CurrentPosition(value);
         }
      }

      public double Duration {
         get { 
            double pos;
            MediaPosition.get_Duration(out pos);
            return pos;
         }
      }

      /// <summary>
      /// Empties the graph, lets the graph build the whole chain for the file, and rewinds to the
      /// start; it does not start playback.
      /// </summary>
      public void RenderFile(String mediaFile) {
         Clean();

         Utils.ThrowExceptionOnError(m_graphBuilder.RenderFile(mediaFile, null));   
         Utils.ThrowExceptionOnError(MediaPosition.put_CurrentPosition(0));
      }

      /// <summary>
      /// The renderer is added before the source, so Connect can link the source's first free
      /// output pin to the renderer's first free input pin.
      /// </summary>
      public void RenderFile(String mediaFile, Filter renderer) {
         Clean();
   
         Utils.ThrowExceptionOnError(m_graphBuilder.AddFilter(renderer.BaseFilter, renderer.Name));
   
         IBaseFilter source;
      
         Utils.ThrowExceptionOnError(m_graphBuilder.AddSourceFilter(mediaFile, null, out source));
   
         Connect(source, renderer.BaseFilter);
   
         source = null;
      
      }

      /// <summary>
      /// Works like the Filter overload, but builds the renderer from the output device whose
      /// friendly name matches. It then disposes the Filter wrapper and the device collection once
      /// the connection has been made.
      /// </summary>
      public void RenderFile(String mediaFile, String rendererFriendlyName) {
         Clean();
         OutputDeviceCollection oDevices = new OutputDeviceCollection();

         Device device = oDevices.Find(rendererFriendlyName);

         Filter renderer = device.CreateFilterInstance();

         IBaseFilter source;

         Utils.ThrowExceptionOnError(m_graphBuilder.AddFilter(renderer.BaseFilter, renderer.Name));
      
         Utils.ThrowExceptionOnError(m_graphBuilder.AddSourceFilter(mediaFile, null, out source));
      
         Connect(source, renderer.BaseFilter);

         source = null;
      
         renderer.Dispose();
         oDevices.Dispose();
      }

      public void Connect(Filter source, Filter destination) {
         Connect(source.BaseFilter, destination.BaseFilter);
      }

      /// <summary>
      /// Both names must belong to filters already in the graph. If the destination already has a
      /// connected input pin, the method only logs a warning.
      /// </summary>
      public void Connect(String source, String destination) {
         IBaseFilter iBaseFilterSource;

         int res = Graph.FindFilterByName(source, out iBaseFilterSource);
         Utils.ThrowExceptionOnError(res);
      
         IBaseFilter iBaseFilterDestination;
      
         res = Graph.FindFilterByName(destination, out iBaseFilterDestination);
         Utils.ThrowExceptionOnError(res);

         IPin pinInConnectedTo = Filter.GetFirstPinConnectedTo(iBaseFilterDestination, PinDirection.Input);

         if (pinInConnectedTo != null) {
            Log.Warning("Try to connect a pin already connected.");
         } else {
            Connect(iBaseFilterSource, iBaseFilterDestination);
         }

         iBaseFilterDestination = null;
         iBaseFilterSource = null;
      }

      /// <summary>
      /// Pairs the first unconnected output pin of the source with the first unconnected input pin
      /// of the destination. The HRESULT is checked only after the local pin references are
      /// dropped.
      /// </summary>
      public void Connect(IBaseFilter source, IBaseFilter destination) {
         StopForModification();

         IPin pinIn = Filter.GetUnconnectedPin(destination, PinDirection.Input);
         IPin pinOut = Filter.GetUnconnectedPin(source, PinDirection.Output);
         int hr = m_graphBuilder.Connect(pinOut, pinIn);

         if (pinIn != null) {
            pinIn = null;
         }

         if (pinOut != null) {
            pinOut = null;
         }

         Utils.ThrowExceptionOnError(hr);

         RunAfterModification();
      }

      /// <summary>
      /// Does nothing when the named filter has no connected input pin.
      /// </summary>
      public void Disconnect(String filterName) {
         IBaseFilter iBaseFilterDestination;
         int res = Graph.FindFilterByName(filterName, out iBaseFilterDestination);
         Utils.ThrowExceptionOnError(res);

         IPin pinInConnectedTo = Filter.GetFirstPinConnectedTo(iBaseFilterDestination, PinDirection.Input);

         if (pinInConnectedTo != null) {
            DisconnectInPin(iBaseFilterDestination);
         }

         iBaseFilterDestination = null;

         if (pinInConnectedTo != null) {
            pinInConnectedTo = null;
         }
      }

      public void DisconnectInPin(Filter destination) {
         DisconnectInPin(destination.BaseFilter);
      }

      /// <summary>
      /// The destination must have a connected input pin. The peer pin is fetched with ConnectedTo
      /// before disconnecting, because afterwards the link no longer exists. Each end of a
      /// DirectShow connection is disconnected separately, so both calls are made.
      /// </summary>
      public void DisconnectInPin(IBaseFilter destination) {
         StopForModification();

         IPin pinIn = Filter.GetFirstPinConnectedTo(destination, PinDirection.Input);
         IPin pinOut;
         pinIn.ConnectedTo(out pinOut);
         int res = pinIn.Disconnect();
         if (pinIn != null) {
            pinIn = null;
         }
         Utils.ThrowExceptionOnError(res);

         res = pinOut.Disconnect();
         if (pinOut != null) {
            pinOut = null;
         }
         Utils.ThrowExceptionOnError(res);

         RunAfterModification();
      }

      public void AddFilter(Filter newFilter) {
         AddFilter(newFilter.BaseFilter, newFilter.Name);
      }

      /// <summary>
      /// Returns the new Filter so the caller owns and disposes it; the name given here is the one
      /// used in the graph, not the device's name.
      /// </summary>
      public Filter AddFilterAndCreateObject(Device inputDevice, String name) {
         Filter newFilter = inputDevice.CreateFilterInstance();
         AddFilter(newFilter.BaseFilter, name);
         return newFilter;
      }

      public IBaseFilter AddFilterFromClsid(Guid filterGuid, String name) {
         IBaseFilter newFilter = ((IBaseFilter)System.Activator.CreateInstance(System.Type.GetTypeFromCLSID(filterGuid, true)));
         AddFilter(newFilter, name);
         return newFilter;
      }

      public void AddFilter(IBaseFilter newFilter, String name) {

         StopForModification();
      
         int res = Graph.AddFilter(newFilter, name);
         Utils.ThrowExceptionOnError(res);

         RunAfterModification();
      }
      
      /// <summary>
      /// Stops a running graph first. It removes filters one at a time and calls Reset after each
      /// removal, so enumeration restarts from the first remaining filter, because the list being
      /// walked has changed. The loop ends when Next returns nonzero.
      /// </summary>
      public void Clean() {
         if (m_isRunning){
            Stop();
         }

         IEnumFilters enumFilter;
         m_graphBuilder.EnumFilters(out enumFilter);

         if (enumFilter != null){
            IBaseFilter currentFilter;
            UInt32 fetched = 1;

            while(enumFilter.Next(1, out currentFilter, out fetched) == 0 && currentFilter != null){
               Utils.ThrowExceptionOnError(m_graphBuilder.RemoveFilter(currentFilter));
               currentFilter = null;
               enumFilter.Reset();
            }

            enumFilter = null;
         }
      }

      /// <summary>
      /// Logs the filter list before starting. m_isRunning is set only after Run succeeds.
      /// </summary>
      public void Run() {
         LogGraphContent();
         
         int hr = (m_graphBuilder as IMediaControl).Run();
         Utils.ThrowExceptionOnError(hr);
         m_isRunning = true;
      }

      public void Stop() {
         int hr = (m_graphBuilder as IMediaControl).Stop();
         Utils.ThrowExceptionOnError(hr);
         m_isRunning = false;
      }

      /// <summary>
      /// Pause leaves m_isRunning unchanged. After Run then Pause, the next graph edit stops the
      /// graph and then runs it again.
      /// </summary>
      public void Pause() {
         int hr = (m_graphBuilder as IMediaControl).Pause();
         Utils.ThrowExceptionOnError(hr);
      }
      
      /// <summary>
      /// When triggered by a graph event, this runs on the asynchronous delegate thread, not the
      /// window thread.
      /// </summary>
      protected void RaiseFinished(object sender, EventArgs e) {
         Log.Info(String.Format("GraphBuilder.RaiseFinished"));
         if (Finished != null) {
            Finished(sender, e);
         }
      }

      IFilterGraphEx Graph {
         get {
           return m_graphBuilder;
         }
      }

      IMediaPosition MediaPosition {
         get {
            return ((m_graphBuilder as IMediaPosition));
         }
      }

      IMediaEventEx MediaEvent {
         get {
           return ((m_graphBuilder as IMediaEventEx));
         }
      }

      IBasicAudio BasicAudio {
         get {
           return ((m_graphBuilder as IBasicAudio));
         }
      }

      /// <summary>
      /// Called by the dispatcher for the registered message id. It reads one event on the window
      /// thread and handles it through BeginInvoke, with Delegates.Done as the completion callback.
      /// </summary>
      private void OnDirectShowMessage(ref System.Windows.Forms.Message m, ref bool callDefWndProc){
         DsEvCode ec = GetDirectShowEvent();
         new DirectShowEventHandler(OnDirectShowEvent).BeginInvoke(ec, new AsyncCallback(Delegates.Done), null);
      }

      delegate void DirectShowEventHandler(DsEvCode evCode);

      /// <summary>
      /// Only the completion event is acted on. Exceptions are logged here because nothing on the
      /// asynchronous path would observe them.
      /// </summary>
      private void OnDirectShowEvent(DsEvCode evCode){
         Log.MethodEntry(evCode);
         try{
            switch (evCode){
               case DsEvCode.Complete: {
                  RaiseFinished(this, null);
                  break;
               }
            }
         } catch (Exception ex) {
            Log.Error(ex);
         }
      }

      /// <summary>
      /// The handler is registered before SetNotifyWindow, so messages the graph posts to the
      /// dispatcher window have a receiver.
      /// </summary>
      private void ConnectToDirectShow() {
         m_directShowMessage = WindowMessageDispatcher.LocalMessagePool.GetMessage();
         WindowMessageDispatcher.AddEvent(m_directShowMessage, OnDirectShowMessage);
      
         int res = this.MediaEvent.SetNotifyWindow(WindowMessageDispatcher.Window.Handle, m_directShowMessage, System.IntPtr.Zero);
         Utils.ThrowExceptionOnError(res);
      }

      /// <summary>
      /// Reverses ConnectToDirectShow: it unregisters the handler, then returns the message id to
      /// the pool.
      /// </summary>
      private void DisconnectFromDirectShow() {
         WindowMessageDispatcher.RemoveEvent(m_directShowMessage, OnDirectShowMessage);
         WindowMessageDispatcher.LocalMessagePool.DisposeMessage(m_directShowMessage);
      }

      private void StopForModification() {
         if (m_isRunning) {
            int hr = (m_graphBuilder as IMediaControl).Stop();
            Utils.ThrowExceptionOnError(hr);
         }
      }

      private void RunAfterModification() {
         if (m_isRunning) {
            int hr = (m_graphBuilder as IMediaControl).Run();
            Utils.ThrowExceptionOnError(hr);
         }
      }

      /// <summary>
      /// Builds a string such as ";Source;Renderer" from the filter names, in enumeration order.
      /// </summary>
      private void LogGraphContent() {
         String strGraph = "";
      
         IEnumFilters enumFilter;
         m_graphBuilder.EnumFilters(out enumFilter);

         if (enumFilter != null) {
            IBaseFilter currentFilter;
            UInt32 fetched = 1;

            while (enumFilter.Next(1, out currentFilter, out fetched) == 0 && currentFilter != null) {
               FilterInfo filterInfo = new FilterInfo();
               currentFilter.QueryFilterInfo(filterInfo);
               String name = filterInfo.achName;
               if (filterInfo.pUnk != null) {
                  filterInfo.pUnk = null;
               }

               strGraph = strGraph + ";" + name;
            }
         
            currentFilter = null;
            enumFilter = null;

            GC.GetTotalMemory(true);
         }  
         
         Log.LogInfo("Graph content : " + strGraph, null);
      }

      /// <summary>
      /// A timeout of 0 makes GetEvent return at once. FreeEventParams releases the event
      /// parameters after the code is read.
      /// </summary>
      private DsEvCode GetDirectShowEvent(){
         int p1;
         int p2;
         DsEvCode evCode;
         MediaEvent.GetEvent(out evCode, out p1, out p2, 0);
         MediaEvent.FreeEventParams(evCode, p1, p2);
         return evCode;
      }

      IFilterGraphEx m_graphBuilder;
      bool m_isRunning;
      int m_directShowMessage;
      /// <summary>
      /// A single logger shared by all instances.
      /// </summary>
      [NonSerialized] static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
   }
}
