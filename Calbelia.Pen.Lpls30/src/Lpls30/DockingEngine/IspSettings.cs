/*
 * Adapts the library's ISP settings objects to the shared IIspSettings and IIspSettingsAccount
 * interfaces. IspSettings exposes four account slots, split into open and standardized services
 * with a primary and a secondary each. Each slot is returned as an IspSettingsAccount wrapper.
 * Every account property reads from and writes to the wrapped library account directly, so the
 * wrappers hold no state of their own beyond the reference.
 */
using Calbelia.Pen.Lpls.DockingEngine;

namespace Calbelia.Pen.Lpls30.DockingEngine {
    /// <summary>
    /// Each getter and setter forwards straight to the wrapped account. A value written here is
    /// passed on unchanged, with no check, trimming or conversion.
    /// </summary>
    public class IspSettingsAccount : IIspSettingsAccount {
        private Evmetix.Lpls30.DockingEngine.IIspSettingsAccount m_lplsObject;
        public IspSettingsAccount(Evmetix.Lpls30.DockingEngine.IIspSettingsAccount lplsObject) { m_lplsObject = lplsObject; }

        public string UserName {
            get { return m_lplsObject.UserName; }
            set { m_lplsObject.UserName = value; }
        }

        /// <summary>
        /// The password is passed through as a plain string in both directions.
        /// </summary>
        public string Password {
            get { return m_lplsObject.Password; }
            set { m_lplsObject.Password = value; }
        }

        public string DnsPrimary {
            get { return m_lplsObject.DnsPrimary; }
            set { m_lplsObject.DnsPrimary = value; }
        }

        public string DnsSecondary {
            get { return m_lplsObject.DnsSecondary; }
            set { m_lplsObject.DnsSecondary = value; }
        }

        public string Proxy {
            get { return m_lplsObject.Proxy; }
            set { m_lplsObject.Proxy = value; }
        }

        public string DefaultIpAddress {
            get { return m_lplsObject.DefaultIpAddress; }
            set { m_lplsObject.DefaultIpAddress = value; }
        }

        /// <summary>
        /// Uses the same IspSettingsAuthentication type on both sides, so no mapping is needed.
        /// </summary>
        public IspSettingsAuthentication Authentication {
            get { return m_lplsObject.Authentication; }
            set { m_lplsObject.Authentication = value; }
        }

        public string DialString {
            get { return m_lplsObject.DialString; }
            set { m_lplsObject.DialString = value; }
        }

        public string Apn {
            get { return m_lplsObject.Apn; }
            set { m_lplsObject.Apn = value; }
        }

        public bool Isdn {
            get { return m_lplsObject.Isdn; }
            set { m_lplsObject.Isdn = value; }
        }
    }

    /// <summary>
    /// Holds the library's IspSettings class and reads every member through its IIspSettings
    /// interface.
    /// </summary>
    public class IspSettings : IIspSettings {
        private Evmetix.Lpls30.DockingEngine.IspSettings m_lplsObject;
        public IspSettings(Evmetix.Lpls30.DockingEngine.IspSettings lplsObject) { m_lplsObject = lplsObject; }

        /// <summary>
        /// Each read builds a new wrapper around whatever account the library returns. Two reads of
        /// the same slot therefore give two distinct wrapper objects, and changes made through
        /// either one go to that returned account.
        /// </summary>
        public IIspSettingsAccount OpenServicesPrimary =>
            new IspSettingsAccount(((Evmetix.Lpls30.DockingEngine.IIspSettings)m_lplsObject).OpenServicesPrimary);

        public IIspSettingsAccount OpenServicesSecondary =>
            new IspSettingsAccount(((Evmetix.Lpls30.DockingEngine.IIspSettings)m_lplsObject).OpenServicesSecondary);

        public IIspSettingsAccount StandardizedServicesPrimary =>
            new IspSettingsAccount(((Evmetix.Lpls30.DockingEngine.IIspSettings)m_lplsObject).StandardizedServicesPrimary);

        public IIspSettingsAccount StandardizedServicesSecondary =>
            new IspSettingsAccount(((Evmetix.Lpls30.DockingEngine.IIspSettings)m_lplsObject).StandardizedServicesSecondary);

        /// <summary>
        /// Both reading and writing go through the library interface. The same IspSettingsPriority
        /// type is used on both sides.
        /// </summary>
        public IspSettingsPriority Priority {
            get { return ((Evmetix.Lpls30.DockingEngine.IIspSettings)m_lplsObject).Priority; }
            set { ((Evmetix.Lpls30.DockingEngine.IIspSettings)m_lplsObject).Priority = value; }
        }

        /// <summary>
        /// Returns the wrapped library object unchanged.
        /// </summary>
        public Evmetix.Lpls30.DockingEngine.IspSettings Handle { get { return m_lplsObject; } }
    }
}
