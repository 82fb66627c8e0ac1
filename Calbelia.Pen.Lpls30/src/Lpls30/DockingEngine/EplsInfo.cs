/*
 * Wraps a library EplsInfo object as a RemoteObject that implements the shared IEplsInfo
 * interface. All descriptive properties are read from the wrapped object on each call, and Handle
 * returns that same object.
 */
using System;
using Calbelia.Runtime.Remoting;
using Calbelia.Pen.Lpls.DockingEngine;

namespace Calbelia.Pen.Lpls30.DockingEngine {
    public class EplsInfo : RemoteObject, IEplsInfo {
        private Evmetix.Lpls30.DockingEngine.EplsInfo m_lplsObject;
        public EplsInfo(Evmetix.Lpls30.DockingEngine.EplsInfo lplsObject) { m_lplsObject = lplsObject; }

        /// <summary>
        /// Each property reads through the library's IEplsInfo interface rather than through the
        /// class reference held in the field.
        /// </summary>
        public string Id => ((Evmetix.Lpls30.DockingEngine.IEplsInfo)m_lplsObject).Id;
        public bool SupportsPnP => ((Evmetix.Lpls30.DockingEngine.IEplsInfo)m_lplsObject).SupportsPnP;
        public string HostUrl => ((Evmetix.Lpls30.DockingEngine.IEplsInfo)m_lplsObject).HostUrl;
        public bool UsesSSL => ((Evmetix.Lpls30.DockingEngine.IEplsInfo)m_lplsObject).UsesSSL;
        public string SoapInterfaceUrl => ((Evmetix.Lpls30.DockingEngine.IEplsInfo)m_lplsObject).SoapInterfaceUrl;
        public string Name => ((Evmetix.Lpls30.DockingEngine.IEplsInfo)m_lplsObject).Name;
        public string Version => ((Evmetix.Lpls30.DockingEngine.IEplsInfo)m_lplsObject).Version;

        /// <summary>
        /// Returns the wrapped library object itself, not a copy or a new wrapper.
        /// </summary>
        public Evmetix.Lpls30.DockingEngine.EplsInfo Handle { get { return m_lplsObject; } }
    }
}
