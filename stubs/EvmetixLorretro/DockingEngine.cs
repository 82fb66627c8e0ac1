// Stands in for the Evmetix.Lorretro docking engine COM server (PenManagerClass and the pen,
// page list, data handler, subscriber and PGC handler objects it hands out), working on the simulated pens
// of Evmetix.Simulation.
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using Evmetix.Simulation;

namespace Evmetix.Lorretro.DockingEngine
{
    internal sealed class Hresult
    {
        private Hresult() { }
        public const int PenNotConnected = -2147220735;
        public const int PenAccessNotAllowed = -2147220694;
        public const int NoSuchPage = -2147220673;
        public const int PgcReadError = -2147220661;

        public static COMException Error(int code, string message)
        {
            return new COMException(message, code);
        }
    }

    /// <summary>A list over an array, indexed from 1 as the COM collections are.</summary>
    public class ComList : IEnumerable
    {
        protected readonly ArrayList m_items;

        public ComList(ICollection items) { m_items = new ArrayList(items); }

        public int Count { get { return m_items.Count; } }

        public object Item(int index) { return m_items[index - 1]; }

        public IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
    }

    /// <summary>
    /// Watches the simulated pens of the Lorretro platform (R4.1, R4.2) and raises PenDocked and
    /// PenUndocked as their "docked" files come and go.
    /// </summary>
    [ProgId("Evmetix.Lorretro.DockingEngine.PenManager.1")]
    public class PenManagerClass : PenManager, IDisposable
    {
        private readonly DockWatch m_watch;
        private bool m_padFilterEnabled;

        public event _IPenManagerEvents_PenDockedEventHandler PenDocked;
        public event _IPenManagerEvents_PenUndockedEventHandler PenUndocked;
        public event _IPenManagerEvents_PenUnlockedEventHandler PenUnlocked;
        public event _IPenManagerEvents_LocalCopyProgressEventHandler LocalCopyProgress;
        public event _IPenManagerEvents_UnsupportedPenDockedEventHandler UnsupportedPenDocked;

        public PenManagerClass()
        {
            // Pens already docked when the manager starts are reported by Pens, not as events.
            m_watch = new DockWatch(delegate(SimulatedPen pen) { return pen.IsLorretro; }, new DockWatch.Handler(OnDockChange));
        }

        public void Dispose()
        {
            m_watch.Dispose();
        }

        private void OnDockChange(SimulatedPen pen, bool docked)
        {
            if (docked)
            {
                if (PenDocked != null) PenDocked(pen.Id);
                return;
            }
            SimPen.Lock(pen.Id);
            if (PenUndocked != null) PenUndocked(pen.Id);
        }

        internal void RaiseUnlocked(string id)
        {
            if (PenUnlocked != null) PenUnlocked(id);
        }

        internal void RaiseLocalCopyProgress(string id, int received, int total)
        {
            if (LocalCopyProgress != null) LocalCopyProgress(id, received, total);
        }

        public IPens Pens
        {
            get
            {
                ArrayList pens = new ArrayList();
                foreach (SimulatedPen pen in PenFolders.All())
                    if (pen.IsLorretro && pen.Docked)
                        pens.Add(new SimPen(pen, this));
                return new SimPens(pens);
            }
        }

        public string LplsVersion { get { return "4.2 (simulated)"; } }

        public bool PadFilterEnabled
        {
            get { return m_padFilterEnabled; }
            set { m_padFilterEnabled = value; }
        }

        public IPen GetPen(string penId)
        {
            SimulatedPen pen = PenFolders.Find(penId);
            if (pen == null)
                throw Hresult.Error(Hresult.PenNotConnected, "No pen " + penId);
            return new SimPen(pen, this);
        }

        /// <summary>Keeps the service pack beside the pens, as the driver keeps the ones it registers.</summary>
        public void RegisterTemplateServicePack(string filename)
        {
            string dir = Path.Combine(PenFolders.Root, "templates");
            Directory.CreateDirectory(dir);
            File.Copy(filename, Path.Combine(dir, Path.GetFileName(filename)), true);
        }
    }

    public class SimPens : ComList, IPens
    {
        public SimPens(ICollection pens) : base(pens) { }
    }

    /// <summary>
    /// A simulated pen. A pen whose pen.txt holds a password is locked until AllowAccess (with a
    /// registered password) or AllowAccessWithPassword opens it; it locks again when undocked.
    /// </summary>
    public class SimPen : IPen
    {
        private static readonly Hashtable s_unlocked = Hashtable.Synchronized(new Hashtable());

        protected readonly SimulatedPen m_pen;
        private readonly PenManagerClass m_manager;

        public SimPen(SimulatedPen pen, PenManagerClass manager)
        {
            m_pen = pen;
            m_manager = manager;
        }

        public static void Lock(string id) { s_unlocked.Remove(id); }

        public int Type { get { return m_pen.GetInt("type", 0); } }
        public string Id { get { return m_pen.Id; } }
        public string Brand { get { return m_pen.Brand; } }
        public bool Docked { get { return m_pen.Docked; } }
        public ITestCommands TestCommands { get { return new SimTestCommands(m_pen); } }
        public Calbelia.Pen.Lpls.DockingEngine.BearerEnum Bearer { get { return (Calbelia.Pen.Lpls.DockingEngine.BearerEnum)m_pen.GetInt("bearer", 0); } }

        protected void CheckDocked()
        {
            if (!m_pen.Docked)
                throw Hresult.Error(Hresult.PenNotConnected, "Pen " + Id + " is not connected");
        }

        protected void CheckAccess()
        {
            CheckDocked();
            if (IsLocked())
                throw Hresult.Error(Hresult.PenAccessNotAllowed, "Pen " + Id + " is locked");
        }

        // ---- clock: the pen clock runs at clock-offset seconds from the PC clock ----

        private DateTime PenClock
        {
            get { return DateTime.UtcNow.AddSeconds(m_pen.GetInt("clock-offset", 0)); }
        }

        public IClocks GetClocks()
        {
            CheckAccess();
            return new SimClocks(PenClock - Evmetix.Constants.UtcReference);
        }

        public void SetDasClock(int seconds, int milliseconds)
        {
            CheckAccess();
            DateTime clock = Evmetix.Constants.UtcReference.AddSeconds(seconds).AddMilliseconds(milliseconds);
            m_pen.Set("clock-offset", ((int)Math.Round((clock - DateTime.UtcNow).TotalSeconds)).ToString());
        }

        // ---- owner ----

        public UserData GetUserData()
        {
            CheckAccess();
            return new SimUserData(m_pen, "owner-");
        }

        public void SetUserData(UserData pVal)
        {
            CheckAccess();
            SimUserData.Copy(pVal, new SimUserData(m_pen, "owner-"));
        }

        // ---- pages and download ----

        public IPageList GetPageList()
        {
            CheckAccess();
            ArrayList pages = new ArrayList();
            foreach (SimulatedPage page in m_pen.Pages(false))
                pages.Add(new SimPenPage(page));
            return new SimPageList(pages);
        }

        public IDataHandler LocalCopy()
        {
            CheckAccess();
            int total = 0;
            foreach (SimulatedPage page in m_pen.Pages(false)) total += page.Strokes.Length;
            // The strokes take time to cross the cradle, as from a pen: the clients that hear of the
            // download (the tray) subscribe to it meanwhile.
            System.Threading.Thread.Sleep(TransferTime);
            int copied = m_pen.CopyToLocal();
            if (m_manager != null) m_manager.RaiseLocalCopyProgress(Id, copied, total);
            return new Evmetix.Lorretro.NotificationHandler.DataHandlerClass(m_pen);
        }

        private const int TransferTime = 500;

        public IBatteryStatus GetBatteryStatus()
        {
            CheckDocked();
            return new SimBatteryStatus(m_pen.GetInt("battery", 100));
        }

        public IMemoryStatus GetParameterMemoryStatus()
        {
            CheckDocked();
            return new SimMemoryStatus(m_pen.GetInt("parameters-used", 16), m_pen.GetInt("parameters-total", 256));
        }

        public IMemoryStatus GetStrokeMemoryStatus()
        {
            CheckDocked();
            int used = 0;
            foreach (SimulatedPage page in m_pen.Pages(false)) used += page.Strokes.Length;
            return new SimMemoryStatus(m_pen.GetInt("memory-used", used), m_pen.GetInt("memory-total", 65536));
        }

        public IRevisions GetRevisions()
        {
            CheckDocked();
            return new SimRevisions(m_pen);
        }

        public IPairedDevices GetPairedDevices()
        {
            CheckAccess();
            return new SimPairedDevices(new ArrayList());
        }

        // ---- password ----

        private string Password { get { return m_pen.Get("password", ""); } }

        public bool IsPasswordSet() { return Password.Length > 0; }

        public bool IsPasswordRegistered()
        {
            return IsPasswordSet() && m_pen.Get("registered-password", "") == Password;
        }

        public bool IsLocked()
        {
            return IsPasswordSet() && !s_unlocked.ContainsKey(Id);
        }

        private void Unlock()
        {
            bool wasLocked = IsLocked();
            s_unlocked[Id] = true;
            if (wasLocked) OnUnlocked();
        }

        /// <summary>Tells the pen's manager that the pen was unlocked.</summary>
        protected virtual void OnUnlocked()
        {
            if (m_manager != null) m_manager.RaiseUnlocked(Id);
        }

        public bool AllowAccess()
        {
            CheckDocked();
            if (!IsPasswordSet() || IsPasswordRegistered())
            {
                Unlock();
                return true;
            }
            return !IsLocked();
        }

        public bool AllowAccessWithPassword(string password, bool savePin)
        {
            CheckDocked();
            if (IsPasswordSet() && password != Password)
                return false;
            if (savePin) m_pen.Set("registered-password", password);
            Unlock();
            return true;
        }

        public bool RegisterPassword(string password)
        {
            if (password != Password) return false;
            m_pen.Set("registered-password", password);
            return true;
        }

        public void UnregisterPassword() { m_pen.Set("registered-password", null); }

        public bool SetPassword(string newPassword)
        {
            CheckAccess();
            if (IsPasswordSet()) return false;
            m_pen.Set("password", newPassword);
            s_unlocked[Id] = true;
            return true;
        }

        public bool ChangePassword(string oldPassword, string newPassword)
        {
            CheckDocked();
            if (oldPassword != Password) return false;
            m_pen.Set("password", newPassword);
            return true;
        }

        public bool RemovePassword(string password)
        {
            CheckDocked();
            if (password != Password) return false;
            m_pen.Set("password", null);
            m_pen.Set("password-hint", null);
            m_pen.Set("registered-password", null);
            return true;
        }

        public void SetPasswordHint(string passwordHint) { CheckAccess(); m_pen.Set("password-hint", passwordHint); }
        public string GetPasswordHint() { return m_pen.Get("password-hint", ""); }

        // ---- memory ----

        public void RemoveAllStrokes() { CheckAccess(); m_pen.DeletePages(false); }
        public void RemoveAllLocalStrokes() { m_pen.DeletePages(true); }

        // ---- settings ----

        public bool LocalTemplateUpdateAvailable() { return false; }
        public void LocalTemplateUpdate() { }
        public int GetPressureMin() { return 0; }
        public int GetPressureMax() { return 255; }
        public int GetAutoPowerOff() { CheckAccess(); return m_pen.GetInt("auto-power-off", 1800); }
        public void SetAutoPowerOff(int val) { CheckAccess(); m_pen.Set("auto-power-off", val.ToString()); }
        public void SetAllowPenDisconnectBt(bool value) { CheckAccess(); m_pen.Set("bt-allow-disconnect", value ? "1" : "0"); }
        public bool GetAllowPenDisconnectBt() { return m_pen.GetBool("bt-allow-disconnect", true); }
        public void DisconnectBt() { CheckAccess(); }
        public void SetAllowWrite(bool value) { CheckAccess(); m_pen.Set("allow-write", value ? "1" : "0"); }
        public bool GetAllowWrite() { return m_pen.GetBool("allow-write", true); }
        public void SetMmiState(Calbelia.Pen.Lpls.DockingEngine.MmiState newState) { m_pen.Set("mmi", newState.ToString()); }
        public string GetBtPin() { CheckAccess(); return m_pen.Get("bt-pin", "0000"); }
        public void SetBtPin(string pVal) { CheckAccess(); m_pen.Set("bt-pin", pVal); }
        public object GetManufacturerData() { return m_pen.Get("manufacturer-data", ""); }
        public void SetDiscoverableAllowed(bool newVal) { CheckAccess(); m_pen.Set("bt-discoverable", newVal ? "1" : "0"); }
        public bool GetDiscoverableAllowed() { return m_pen.GetBool("bt-discoverable", false); }
        public void SetBtEnabled(bool newVal) { CheckAccess(); m_pen.Set("bt-enabled", newVal ? "1" : "0"); }
        public bool GetBtEnabled() { return m_pen.GetBool("bt-enabled", true); }
    }

    public class SimClocks : IClocks
    {
        private readonly TimeSpan m_sinceReference;
        public SimClocks(TimeSpan sinceReference) { m_sinceReference = sinceReference; }
        public int DasClockSeconds { get { return (int)Math.Floor(m_sinceReference.TotalSeconds); } }
        public int DasClockMilliseconds { get { return m_sinceReference.Milliseconds; } }
    }

    public class SimPenPage : IPenPage
    {
        private readonly SimulatedPage m_page;
        public SimPenPage(SimulatedPage page) { m_page = page; }
        public string PageAddress { get { return m_page.Address; } }
        public int PageSize { get { return m_page.Strokes.Length; } }
        public bool HasPad { get { return m_page.HasPad; } }
    }

    public class SimPageList : ComList, PageList
    {
        public SimPageList(ICollection pages) : base(pages) { }
    }

    public class SimPairedDevices : ComList, PairedDevices
    {
        public SimPairedDevices(ICollection devices) : base(devices) { }
    }

    public class SimBatteryStatus : IBatteryStatus
    {
        private readonly int m_capacity;
        public SimBatteryStatus(int capacity) { m_capacity = Math.Max(0, Math.Min(100, capacity)); }
        public int RemainingCapacity { get { return m_capacity; } }
        // A full battery writes for about 5 hours and idles for 200.
        public int RemainingWritingHours { get { return 5 * m_capacity / 100; } }
        public int RemainingWritingMinutes { get { return (300 * m_capacity / 100) % 60; } }
        public int RemainingIdleHours { get { return 200 * m_capacity / 100; } }
        public int RemainingIdleMinutes { get { return (12000 * m_capacity / 100) % 60; } }
        public int BatteryMin { get { return 0; } }
        public int BatteryMax { get { return 100; } }
    }

    public class SimMemoryStatus : IMemoryStatus
    {
        private readonly int m_used;
        private readonly int m_total;
        public SimMemoryStatus(int used, int total) { m_used = used; m_total = total; }
        public int Used { get { return m_used; } }
        public int Total { get { return m_total; } }
    }

    public class SimRevisions : IRevisions
    {
        private readonly SimulatedPen m_pen;
        public SimRevisions(SimulatedPen pen) { m_pen = pen; }
        public string Hardware { get { return m_pen.Get("hardware", m_pen.Platform); } }
        public string ApplicationSoftware { get { return m_pen.Get("firmware", "4.2.0"); } }
        public string BootSoftware { get { return m_pen.Get("boot", "1.0"); } }
        public string ParameterSoftware { get { return m_pen.Get("parameters", "1.0"); } }
        public string ProductionTestSoftware { get { return m_pen.Get("production-test", "1.0"); } }
        public string CustomizationSoftware { get { return m_pen.Get("customization", "1.0"); } }
        public string FirmwareBuildNumber { get { return m_pen.Get("firmware-build", "1"); } }
        public string PenSoftware { get { return m_pen.Get("firmware", "4.2.0"); } }
        public string Psp { get { return m_pen.Get("psp", "4.2"); } }
        public string TemplateUpdateCounter { get { return m_pen.Get("template-counter", "0"); } }
        public string TemplateFamily { get { return m_pen.Get("template-family", ""); } }
    }

    /// <summary>The owner of a pen, read and written as "owner-*" keys of pen.txt.</summary>
    public class SimUserData : UserData
    {
        private readonly SimulatedPen m_pen;
        private readonly string m_prefix;

        public SimUserData(SimulatedPen pen, string prefix) { m_pen = pen; m_prefix = prefix; }

        private string this[string key]
        {
            get { return m_pen.Get(m_prefix + key, ""); }
            set { m_pen.Set(m_prefix + key, value == null ? "" : value.Replace('\n', ' ')); }
        }

        public string Name { get { return this["name"]; } set { this["name"] = value; } }
        public string Email { get { return this["email"]; } set { this["email"] = value; } }
        public string CellPhone { get { return this["cell-phone"]; } set { this["cell-phone"] = value; } }
        public string HomePhone { get { return this["home-phone"]; } set { this["home-phone"] = value; } }
        public string HomeFax { get { return this["home-fax"]; } set { this["home-fax"] = value; } }
        public string Pager { get { return this["pager"]; } set { this["pager"] = value; } }
        public string BusinessPhone { get { return this["business-phone"]; } set { this["business-phone"] = value; } }
        public string BusinessFax { get { return this["business-fax"]; } set { this["business-fax"] = value; } }
        public string FeedbackLanguage { get { return this["language"]; } set { this["language"] = value; } }
        public short Timezone
        {
            get { short zone; return short.TryParse(this["timezone"], out zone) ? zone : (short)0; }
            set { this["timezone"] = value.ToString(); }
        }
        public PostalAddress InvoiceAddress { get { return new SimPostalAddress(m_pen, m_prefix + "invoice-"); } }
        public PostalAddress DeliveryAddress { get { return new SimPostalAddress(m_pen, m_prefix + "delivery-"); } }

        internal static void Copy(IUserData from, IUserData to)
        {
            if (from == null) return;
            to.Name = from.Name;
            to.Email = from.Email;
            to.CellPhone = from.CellPhone;
            to.HomePhone = from.HomePhone;
            to.HomeFax = from.HomeFax;
            to.Pager = from.Pager;
            to.BusinessPhone = from.BusinessPhone;
            to.BusinessFax = from.BusinessFax;
            to.FeedbackLanguage = from.FeedbackLanguage;
            to.Timezone = from.Timezone;
            SimPostalAddress.Copy(from.InvoiceAddress, to.InvoiceAddress);
            SimPostalAddress.Copy(from.DeliveryAddress, to.DeliveryAddress);
        }
    }

    public class SimPostalAddress : PostalAddress
    {
        private readonly SimulatedPen m_pen;
        private readonly string m_prefix;

        public SimPostalAddress(SimulatedPen pen, string prefix) { m_pen = pen; m_prefix = prefix; }

        private string this[string key]
        {
            get { return m_pen.Get(m_prefix + key, ""); }
            set { m_pen.Set(m_prefix + key, value == null ? "" : value.Replace('\n', ' ')); }
        }

        public string Street { get { return this["street"]; } set { this["street"] = value; } }
        public string Street2 { get { return this["street2"]; } set { this["street2"] = value; } }
        public string City { get { return this["city"]; } set { this["city"] = value; } }
        public string PostalCode { get { return this["postal-code"]; } set { this["postal-code"] = value; } }
        public string StateProvince { get { return this["state"]; } set { this["state"] = value; } }
        public string Country { get { return this["country"]; } set { this["country"] = value; } }

        internal static void Copy(IPostalAddress from, IPostalAddress to)
        {
            if (from == null || to == null || from == to) return;
            to.Street = from.Street;
            to.Street2 = from.Street2;
            to.City = from.City;
            to.PostalCode = from.PostalCode;
            to.StateProvince = from.StateProvince;
            to.Country = from.Country;
        }
    }

    /// <summary>The pen's test commands; the clock report compares the pen clock with the PC's.</summary>
    public class SimTestCommands : ITestCommands
    {
        private readonly SimulatedPen m_pen;
        private bool m_pspPortsConnected = true;
        private bool m_slumber;

        public SimTestCommands(SimulatedPen pen) { m_pen = pen; }

        public bool PspPortsConnected { get { return m_pspPortsConnected; } set { m_pspPortsConnected = value; } }
        public bool Slumber { get { return m_slumber; } set { m_slumber = value; } }

        public void WritePidget(string PageAddress, short PidgetId, int StrokeCount) { }
        public void MasterReset() { m_pen.DeletePages(false); }
        public int GetSegmentAttributes(int segment) { return 0; }
        public void KHeapGetSizes(out int pSize, out int pUsed, out int pAvail) { pSize = 65536; pUsed = 0; pAvail = 65536; }
        public void PageFillTest(string startPageAddress, int toPercent) { }
        public void ProcDump() { }
        public void SoftDisconnect() { m_pen.Dock(false); }
        public void SoftDisconnect2(int millis) { m_pen.Dock(false); }

        public void WriteStroke(string PageAddress, string strokeData)
        {
            Directory.CreateDirectory(m_pen.PagesFolder);
            File.AppendAllText(Path.Combine(m_pen.PagesFolder, PageAddress + ".txt"),
                "stroke " + DateTime.UtcNow.ToString("s") + "Z " + strokeData + "\n");
        }

        /// <summary>The last value is how far (in seconds) the pen clock is from the PC clock.</summary>
        public void GetTimeVerbose(out int pSystemTimeSecond, out int pLastStrokeTimeSecond, out int pLastKnownTimeSecond, out int pNbosDiffSecond, out int pDasDiffSecond)
        {
            int offset = m_pen.GetInt("clock-offset", 0);
            int now = (int)(DateTime.UtcNow - Evmetix.Constants.UtcReference).TotalSeconds;
            pSystemTimeSecond = now + offset;
            pLastStrokeTimeSecond = now + offset;
            pLastKnownTimeSecond = now + offset;
            pNbosDiffSecond = offset;
            pDasDiffSecond = offset;
        }

        public void FillPagesAdvanced(string startPageAddress, int level, bool increnemtPage, bool logicalPage, bool eraseStrokes, bool percent, bool quickFill, int eraseStrokeLevel, string inputString) { }
        public int SendPidgetEvent(string PageAddress, short PidgetId) { return 0; }
    }

    /// <summary>
    /// Reads a PGC file (pen data saved as a file; its bytes, big-endian): it copies the pages to
    /// the PC side (local/) of the simulated pen named by the PenId property, making a pen folder
    /// (not docked) for a pen it does not know. A page's stroke data is the UTF-8 text of a page
    /// file; its 64-bit address is four 16-bit fields, high to low, written "1.2.3.4".
    /// </summary>
    [ProgId("Evmetix.Lorretro.DockingEngine.PgcHandler.1")]
    public class PgcHandlerClass : IPgcHandler
    {
        public IDataHandler HandlePgc(object inData)
        {
            byte[] data = (byte[])inData;
            ulong penId = 0;
            ArrayList pages = new ArrayList();
            try
            {
                // Version (2 bytes), then the request header: its size first, the page count at byte 22.
                int at = 2 + (int)Read(data, 2, 2);
                int pageCount = (int)Read(data, 22, 2);
                for (int i = 0; i < pageCount; i++)
                {
                    ulong address = Read(data, at, 8);
                    int size = (int)Read(data, at + 8, 4);
                    pages.Add(new object[] { address, System.Text.Encoding.UTF8.GetString(data, at + 15, size) });
                    at += 15 + size;
                }
                // Properties (id, type, value) up to the end; the pen id is property 0, a Long (type 5).
                while (at < data.Length)
                {
                    int id = (int)Read(data, at, 2), type = data[at + 2];
                    // Null, Boolean, Byte, Short, Integer, Long; Utf8 and Binary hold a 16-bit byte count.
                    int length = type < 6 ? new int[] { 0, 1, 1, 2, 4, 8 }[type] : type < 8 ? 2 + (int)Read(data, at + 3, 2) : -1;
                    if (length < 0) throw Hresult.Error(Hresult.PgcReadError, "PGC value type " + type + " is not read");
                    if (id == 0 && type == 5) penId = Read(data, at + 3, 8);
                    at += 3 + length;
                }
            }
            catch (IndexOutOfRangeException)
            {
                throw Hresult.Error(Hresult.PgcReadError, "The PGC file is cut short");
            }
            if (penId == 0)
                throw Hresult.Error(Hresult.PgcReadError, "The PGC file names no pen");
            string serial = "0x" + penId.ToString("X");
            SimulatedPen pen = PenFolders.Find(serial);
            if (pen == null)
            {
                string dir = Path.Combine(PenFolders.Root, "pgc-" + penId.ToString("X"));
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "pen.txt"), "id=" + serial + "\n");
                pen = new SimulatedPen(dir);
            }
            Directory.CreateDirectory(pen.LocalFolder);
            foreach (object[] page in pages)
            {
                ulong address = (ulong)page[0];
                string name = (address >> 48) + "." + ((address >> 32) & 0xFFFF) + "." + ((address >> 16) & 0xFFFF) + "." + (address & 0xFFFF);
                File.WriteAllText(Path.Combine(pen.LocalFolder, name + ".txt"), (string)page[1]);
            }
            return new Evmetix.Lorretro.NotificationHandler.DataHandlerClass(pen);
        }

        private static ulong Read(byte[] data, int at, int count)
        {
            ulong value = 0;
            for (int i = 0; i < count; i++) value = (value << 8) | data[at + i];
            return value;
        }
    }

    /// <summary>An application registered for a paper category, with the copied pages of that category.</summary>
    public class SimSubscriber : ISubscriber
    {
        private readonly SimulatedPen m_pen;
        private readonly string m_progId;
        private readonly string m_category;
        private readonly string[] m_addresses;

        public SimSubscriber(SimulatedPen pen, string progId, string category, string[] addresses)
        {
            m_pen = pen;
            m_progId = progId;
            m_category = category;
            m_addresses = addresses;
        }

        public string ProgId { get { return m_progId; } }
        public string PaperCategory { get { return m_category; } }
        public string[] PageAddresses { get { return m_addresses; } }
        public bool DefaultApplication { get { return false; } }
        public Calbelia.Pen.Lpls.DockingEngine.ApplicationTypes ApplicationType { get { return Calbelia.Pen.Lpls.DockingEngine.ApplicationTypes.BOX_APPLICATION; } }

        public void Notify()
        {
            m_pen.LogNotification(m_progId + " " + m_category + " " + string.Join(",", m_addresses));
        }
    }

    public class SimSubscribers : ISubscribers
    {
        private readonly ArrayList m_items;
        public SimSubscribers(ArrayList items) { m_items = items; }
        public int Count { get { return m_items.Count; } }
        public ISubscriber Item(int index) { return (ISubscriber)m_items[index - 1]; }
        public IEnumerator GetEnumerator() { return m_items.GetEnumerator(); }
    }
}

namespace Evmetix.Lorretro.NotificationHandler
{
    using Evmetix.Lorretro.DockingEngine;

    /// <summary>
    /// The data handler of one local copy: its subscribers are the registered applications, one
    /// for each category of the copied pages.
    /// </summary>
    [ProgId("Evmetix.Lorretro.NotificationHandler.DataHandler.1")]
    public class DataHandlerClass : IDataHandler
    {
        private readonly SimulatedPen m_pen;
        private bool m_completed;

        public DataHandlerClass(SimulatedPen pen) { m_pen = pen; }

        public string penid { get { return m_pen.Id; } }

        public ISubscribers Subscribers
        {
            get
            {
                Hashtable byCategory = new Hashtable();
                foreach (SimulatedPage page in m_pen.Pages(true))
                {
                    ArrayList list = (ArrayList)byCategory[page.Category];
                    if (list == null) byCategory[page.Category] = list = new ArrayList();
                    // Logical addresses: the page address and the copy number (one copy, 0).
                    list.Add(page.Address + "#0");
                }
                ArrayList subscribers = new ArrayList();
                Hashtable apps = m_pen.Applications();
                ArrayList progIds = new ArrayList(apps.Keys);
                progIds.Sort();
                ArrayList categories = new ArrayList(byCategory.Keys);
                categories.Sort();
                foreach (string category in categories)
                {
                    foreach (string progId in progIds)
                    {
                        string[] handled = ((string)apps[progId]).Split(';');
                        if (Array.IndexOf(handled, category) >= 0)
                        {
                            string[] addresses = (string[])((ArrayList)byCategory[category]).ToArray(typeof(string));
                            subscribers.Add(new SimSubscriber(m_pen, progId, category, addresses));
                            break;
                        }
                    }
                }
                return new SimSubscribers(subscribers);
            }
        }

        public void HandlePgc(object inData)
        {
            throw new COMException("The simulated driver reads no PGC files", -2147220661);
        }

        public object handleRequest(object inData) { return inData; }
        public void commitRequest(string penId) { }
        public void abortRequest(string penId) { }
        public object BeginUpload(object inData) { return inData; }

        public void CompleteUpload()
        {
            m_completed = true;
            m_pen.Set("last-upload", DateTime.UtcNow.ToString("s") + "Z");
        }

        public void Notify()
        {
            foreach (ISubscriber subscriber in Subscribers)
                subscriber.Notify();
        }

        /// <summary>Pages that name a pad the paper manager does not know are missing their pad.</summary>
        public bool MissingPads()
        {
            foreach (SimulatedPage page in m_pen.Pages(true))
                if (page.Get("pad-missing", "") == "1")
                    return true;
            return false;
        }
    }
}
