// Stands in for the Evmetix.Lpls30 (R3) docking engine COM server (PenManagerClass and the pen,
// outbox, page list and user data objects it hands out) and its notification handler
// (DataHandlerClass), working on the simulated pens of Evmetix.Simulation whose platform is R3
// (see ../EvmetixLorretro/README.md). What the R3 driver does as the Lorretro one does (password,
// owner hint, battery, revisions, subscribers) is the Lorretro stand-in's, reused by inheritance.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Evmetix.Simulation;
using R4 = Evmetix.Lorretro.DockingEngine;

namespace Evmetix.Lpls30.DockingEngine
{
    using Calbelia.Pen.Lpls;
    using Calbelia.Pen.Lpls.DockingEngine;

    /// <summary>
    /// Watches the simulated R3 pens and raises PenDocked and PenUndocked as their "docked" files
    /// come and go. The enterprise gateway settings (EPLS) the device engine gives it are kept for
    /// the pens' network items and activation.
    /// </summary>
    [ProgId("Evmetix.Lpls30.DockingEngine.PenManager.1")]
    public class PenManagerClass : PenManager, IDisposable
    {
        private readonly DockWatch m_watch;
        private string m_eplsHost = "";
        private bool m_enableRedirection;
        private bool m_useEpls1xActivation;
        private EplsInfo m_eplsInfo;

        public event _IPenManagerEvents_PenDockedEventHandler PenDocked;
        public event _IPenManagerEvents_PenUndockedEventHandler PenUndocked;
        public event _IPenManagerEvents_PenUnlockedEventHandler PenUnlocked;
        public event _IPenManagerEvents_LocalCopyProgressEventHandler LocalCopyProgress;
        public event _IPenManagerEvents_OutboxItemAddedEventHandler OutboxItemAdded;

        public PenManagerClass()
        {
            // Pens already docked when the manager starts are reported by Pens, not as events.
            m_watch = new DockWatch(delegate(SimulatedPen pen) { return pen.IsLpls30; }, new DockWatch.Handler(OnDockChange));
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
            R4.SimPen.Lock(pen.Id);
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

        internal void RaiseOutboxItemAdded(string id, int seconds, int milliseconds)
        {
            if (OutboxItemAdded != null) OutboxItemAdded(id, seconds, milliseconds);
        }

        public IPens Pens
        {
            get
            {
                ArrayList pens = new ArrayList();
                foreach (SimulatedPen pen in PenFolders.All())
                    if (pen.IsLpls30 && pen.Docked)
                        pens.Add(new SimPen(pen, this));
                return new SimPens(pens);
            }
        }

        public IPen GetPen(string penId)
        {
            SimulatedPen pen = PenFolders.Find(penId);
            if (pen == null)
                throw new COMException("No pen " + penId, (int)ErrorCode.EVMETIX_E_PEN_NOT_CONNECTED);
            return new SimPen(pen, this);
        }

        public string EplsHost
        {
            get { return m_eplsHost; }
            set { m_eplsHost = value == null ? "" : value; }
        }

        public bool EnableRedirection
        {
            get { return m_enableRedirection; }
            set { m_enableRedirection = value; }
        }

        public bool UseEpls1xActivation
        {
            get { return m_useEpls1xActivation; }
            set { m_useEpls1xActivation = value; }
        }

        public EplsInfo EplsInfo
        {
            get { return m_eplsInfo; }
            set { m_eplsInfo = value; }
        }

        /// <summary>The gateway the pens are activated through: the redirection host (1.x), or the chosen one.</summary>
        internal string ActivationHost
        {
            get
            {
                if (m_useEpls1xActivation)
                    return m_enableRedirection ? m_eplsHost : "";
                return m_eplsInfo == null ? "" : m_eplsInfo.HostUrl;
            }
        }

        /// <summary>
        /// Asks the gateway at host for its description. The gateways this machine reaches are
        /// the files of gateways/ beside the pen folders (see README.md).
        /// </summary>
        public EplsInfo GetEplsInfo(string host)
        {
            Hashtable gateway = SimEplsInfo.Find(host);
            if (gateway == null)
                throw new COMException("No enterprise gateway answers at " + host, (int)ErrorCode.EVMETIX_E_INTERNET_CONNECTION_FAILED);
            return new SimEplsInfo(gateway);
        }

        /// <summary>Keeps the service pack beside the pens, as the driver keeps the ones it registers.</summary>
        public void RegisterTemplateServicePack(string filename)
        {
            string dir = Path.Combine(PenFolders.Root, "templates");
            Directory.CreateDirectory(dir);
            File.Copy(filename, Path.Combine(dir, Path.GetFileName(filename)), true);
        }
    }

    public class SimPens : R4.ComList, IPens
    {
        public SimPens(ICollection pens) : base(pens) { }
    }

    /// <summary>
    /// A simulated R3 pen. It keeps its strokes after a download: the driver copies to the PC the
    /// pages that hold strokes written since the time stamp of the last download, which it keeps
    /// in the registry where the Calbelia.Pen.Lpls30 adapter reads and restores it.
    /// </summary>
    public class SimPen : R4.SimPen, IPen
    {
        private const string PensKey = @"Software\Evmetix\3.0\Lpls\Pens\";

        private readonly PenManagerClass m_manager;

        public SimPen(SimulatedPen pen, PenManagerClass manager) : base(pen, null)
        {
            m_manager = manager;
        }

        protected override void OnUnlocked()
        {
            if (m_manager != null) m_manager.RaiseUnlocked(Id);
        }

        ITestCommands IPen.TestCommands { get { return new SimTestCommands(m_pen, m_manager); } }

        UserData IPen.GetUserData()
        {
            CheckAccess();
            return new SimUserData(m_pen, "owner-");
        }

        void IPen.SetUserData(UserData pVal)
        {
            SetUserData((R4.UserData)pVal);
        }

        public IOutbox GetOutbox()
        {
            CheckAccess();
            return new SimOutbox(m_pen, m_manager);
        }

        // ---- pages and download ----

        /// <summary>The last download's time stamp: strokes written after it are new.</summary>
        internal static DateTime LastDownload(string penId)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PensKey + penId))
            {
                string stamp = key == null ? null : key.GetValue("Timestamp") as string;
                return stamp == null ? DateTime.MinValue : DateTime.Parse(stamp, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
        }

        internal static void SetLastDownload(string penId, DateTime stamp)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PensKey + penId))
            {
                if (stamp == DateTime.MinValue) key.DeleteValue("Timestamp", false);
                else key.SetValue("Timestamp", stamp.ToString("o", CultureInfo.InvariantCulture));
            }
        }

        internal static int NewStrokes(SimulatedPage page, DateTime lastDownload)
        {
            int count = 0;
            foreach (SimulatedStroke stroke in page.Strokes)
                if (stroke.Start > lastDownload) count++;
            return count;
        }

        IPageList IPen.GetPageList()
        {
            CheckAccess();
            DateTime lastDownload = LastDownload(Id);
            ArrayList pages = new ArrayList();
            foreach (SimulatedPage page in m_pen.Pages(false))
                pages.Add(new SimPenPage(page, lastDownload));
            return new SimPageList(pages);
        }

        /// <summary>Copies the pages that hold new strokes to the PC side (local/), reporting the strokes copied.</summary>
        IDataHandler IPen.LocalCopy()
        {
            CheckAccess();
            DateTime lastDownload = LastDownload(Id);
            int total = 0, received = 0;
            foreach (SimulatedPage page in m_pen.Pages(false)) total += NewStrokes(page, lastDownload);
            Directory.CreateDirectory(m_pen.LocalFolder);
            foreach (SimulatedPage page in m_pen.Pages(false))
            {
                int strokes = NewStrokes(page, lastDownload);
                if (strokes == 0) continue;
                File.Copy(page.File, Path.Combine(m_pen.LocalFolder, Path.GetFileName(page.File)), true);
                received += strokes;
                if (m_manager != null) m_manager.RaiseLocalCopyProgress(Id, received, total);
            }
            m_pen.Set("sync-number", (m_pen.GetInt("sync-number", 0) + 1).ToString());
            return new Evmetix.Lpls30.NotificationHandler.DataHandlerClass(m_pen);
        }

        // ---- status ----

        IBatteryStatus IPen.GetBatteryStatus()
        {
            CheckDocked();
            return new SimBatteryStatus(m_pen.GetInt("battery", 100));
        }

        public IMemoryStatus GetMemoryStatus()
        {
            R4.IMemoryStatus parameters = GetParameterMemoryStatus(), strokes = GetStrokeMemoryStatus();
            return new SimMemoryStatus(parameters.Used, parameters.Total, strokes.Used, strokes.Total);
        }

        IRevisions IPen.GetRevisions()
        {
            CheckDocked();
            return new SimRevisions(m_pen);
        }

        /// <summary>An R3 pen has no Bluetooth, so no device is paired with it.</summary>
        IPairedDevices IPen.GetPairedDevices()
        {
            CheckAccess();
            return new SimPairedDevices(new ArrayList());
        }

        public void GetTime(out int timeSecond, out int timeMilliSecond)
        {
            R4.IClocks clocks = GetClocks();
            timeSecond = clocks.DasClockSeconds;
            timeMilliSecond = clocks.DasClockMilliseconds;
        }

        // ---- settings ----

        public AddressShortcuts GetAddressShortcuts()
        {
            CheckAccess();
            ArrayList shortcuts = new ArrayList();
            for (int i = 1; i <= m_pen.GetInt("shortcuts", 0); i++)
                shortcuts.Add(new SimAddressShortcut(m_pen, "shortcut" + i + "-"));
            return new SimAddressShortcuts(shortcuts);
        }

        public void SetAddressShortcuts(AddressShortcuts pVal)
        {
            CheckAccess();
            int count = 0;
            foreach (IAddressShortcut from in pVal)
                SimAddressShortcut.Copy(from, new SimAddressShortcut(m_pen, "shortcut" + (++count) + "-"));
            m_pen.Set("shortcuts", count.ToString());
        }

        /// <summary>The templates (paper services) the pen knows are out of date until a global update.</summary>
        public bool TemplateUpdateNeeded() { return m_pen.GetBool("template-update-needed", false); }

        public void GlobalTemplateUpdate()
        {
            CheckAccess();
            m_pen.Set("template-counter", (m_pen.GetInt("template-counter", 0) + 1).ToString());
            m_pen.Set("template-update-needed", null);
        }

        public bool GetGarbageCollection() { return m_pen.GetBool("garbage-collection", false); }
        public void SetGarbageCollection(bool val) { CheckAccess(); m_pen.Set("garbage-collection", val ? "1" : "0"); }

        // ---- activation by the enterprise gateway: "epls-activation=needed" in pen.txt ----

        public bool NeedsEplsActivation() { return m_pen.Get("epls-activation", "") == "needed"; }

        private Hashtable ActivationGateway
        {
            get
            {
                string host = m_manager == null ? "" : m_manager.ActivationHost;
                Hashtable gateway = SimEplsInfo.Find(host);
                if (gateway == null)
                    throw new COMException("No enterprise gateway to activate the pen with at '" + host + "'", (int)ErrorCode.EVMETIX_E_REDIRECTION_NOT_ENABLED);
                return gateway;
            }
        }

        /// <summary>Starts the activation; true when the gateway asks for a user name and password.</summary>
        public bool StartEplsActivation()
        {
            CheckAccess();
            return ((string)ActivationGateway["user"] ?? "").Length > 0;
        }

        public void CompleteEplsActivation()
        {
            CompleteEplsActivationWithAuthentication("", "");
        }

        public void CompleteEplsActivationWithAuthentication(string user, string psw)
        {
            CheckAccess();
            Hashtable gateway = ActivationGateway;
            if (user != ((string)gateway["user"] ?? "") || psw != ((string)gateway["password"] ?? ""))
                throw new COMException("The enterprise gateway refused the user name or password", (int)ErrorCode.EVMETIX_E_PEN_ACCESS_NOT_ALLOWED);
            m_pen.Set("epls-activation", "done");
            m_pen.Set("epls-host", (string)gateway["host"]);
        }
    }

    /// <summary>The items of the pen's outbox, oldest first; the outbox holds outbox-size= of pen.txt (64).</summary>
    public class SimOutbox : R4.ComList, IOutbox
    {
        private readonly SimulatedPen m_pen;

        public SimOutbox(SimulatedPen pen, PenManagerClass manager) : base(SimOutboxItem.All(pen, manager)) { m_pen = pen; }

        public int TotalOutboxItems { get { return m_pen.GetInt("outbox-size", 64); } }
        public int FreeOutboxItems { get { return Math.Max(0, TotalOutboxItems - Count); } }

        public IOutboxItem GetItem(int timeStampSeconds, int timeStampMilliSeconds)
        {
            foreach (SimOutboxItem item in m_items)
                if (item.TimestampSecond == timeStampSeconds && item.TimestampMilliSecond == timeStampMilliSeconds)
                    return item;
            throw new COMException("No outbox item made at " + timeStampSeconds + "." + timeStampMilliSeconds, (int)ErrorCode.EVMETIX_E_INVALIDARG);
        }

        public void RemoveAllItems()
        {
            foreach (SimOutboxItem item in m_items) item.Remove();
            m_items.Clear();
        }
    }

    public class SimOutboxItems : R4.ComList, IOutboxItems
    {
        public SimOutboxItems(ICollection items) : base(items) { }
    }

    /// <summary>
    /// An item of the pen's outbox: a form page or a magic box the pen holds for a service, one
    /// file of outbox/ (see README.md), known by the time the pen made it. Processing hands it to
    /// its service, which takes it: the item is committed, its url and message are the answer.
    /// </summary>
    public class SimOutboxItem : IOutboxItem, IComparable
    {
        private readonly SimulatedPen m_pen;
        private readonly PenManagerClass m_manager;
        private readonly string m_file;

        public SimOutboxItem(SimulatedPen pen, PenManagerClass manager, string file)
        {
            m_pen = pen;
            m_manager = manager;
            m_file = file;
        }

        private static string Folder(SimulatedPen pen) { return Path.Combine(pen.Folder, "outbox"); }

        internal static ArrayList All(SimulatedPen pen, PenManagerClass manager)
        {
            ArrayList items = new ArrayList();
            if (Directory.Exists(Folder(pen)))
                foreach (string file in Directory.GetFiles(Folder(pen), "*.txt"))
                    items.Add(new SimOutboxItem(pen, manager, file));
            items.Sort();
            return items;
        }

        internal static SimOutboxItem Create(SimulatedPen pen, PenManagerClass manager, DateTime time)
        {
            Directory.CreateDirectory(Folder(pen));
            SimOutboxItem item = new SimOutboxItem(pen, manager, Path.Combine(Folder(pen), time.ToString("yyyyMMdd'T'HHmmssfff", CultureInfo.InvariantCulture) + ".txt"));
            item.Set("time", time.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture));
            return item;
        }

        private string Get(string key, string defaultValue)
        {
            string value = KeyValueFile.Read(m_file)[key] as string;
            return value == null ? defaultValue : value;
        }

        internal void Set(string key, string value) { KeyValueFile.Set(m_file, key, value); }

        private static DateTime ParseTime(string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        internal DateTime Time { get { return ParseTime(Get("time", "")); } }

        public int CompareTo(object other) { return Time.CompareTo(((SimOutboxItem)other).Time); }

        private TimeSpan SinceReference { get { return Time - Evmetix.Constants.UtcReference; } }
        public int TimestampSecond { get { return (int)Math.Floor(SinceReference.TotalSeconds); } }
        public int TimestampMilliSecond { get { return SinceReference.Milliseconds; } }

        public string PageAddress { get { return Get("page", ""); } }
        public int PidgetId { get { return int.Parse(Get("pidget", "0"), CultureInfo.InvariantCulture); } }
        public string ServiceName { get { return Get("service", ""); } }
        public bool IsNetworkService { get { return Get("network", "0") == "1"; } }
        public string Url { get { return Get("url", ""); } }
        public string Message { get { return Get("message", ""); } }
        public ErrorCode Error { get { return (ErrorCode)int.Parse(Get("error", "0"), CultureInfo.InvariantCulture); } }

        public OutboxItemStatus Status
        {
            get { return (OutboxItemStatus)Enum.Parse(typeof(OutboxItemStatus), Get("status", "queued"), true); }
        }

        public bool Visited
        {
            get { return Get("visited", "0") == "1"; }
            set { Set("visited", value ? "1" : "0"); }
        }

        /// <summary>Without "type=", an item of a page is a one-page form, any other a magic box.</summary>
        public OutboxItemType Type
        {
            get
            {
                string type = Get("type", PageAddress.Length > 0 ? "page-unknown" : "magic-box");
                return (OutboxItemType)Enum.Parse(typeof(OutboxItemType), type.Replace('-', '_'), true);
            }
        }

        /// <summary>The root page of a child page: the item made at its "parent=" time.</summary>
        public IOutboxItem Parent
        {
            get
            {
                string parent = Get("parent", null);
                if (parent != null)
                    foreach (SimOutboxItem item in All(m_pen, m_manager))
                        if (item.Time == ParseTime(parent)) return item;
                return null;
            }
        }

        public IOutboxItems Children
        {
            get
            {
                ArrayList children = new ArrayList();
                foreach (SimOutboxItem item in All(m_pen, m_manager))
                {
                    string parent = item.Get("parent", null);
                    if (parent != null && ParseTime(parent) == Time) children.Add(item);
                }
                return new SimOutboxItems(children);
            }
        }

        /// <summary>
        /// Hands the item to its service: a local one, or a network one, through the enterprise
        /// gateway when the driver redirects to one. The service takes it and the item is committed.
        /// </summary>
        public void Process()
        {
            Set("status", "processing");
            string to = !IsNetworkService ? "local service " : m_manager != null && m_manager.EnableRedirection ? "enterprise gateway " + m_manager.EplsHost + " for " : "network service ";
            Set("sent", DateTime.UtcNow.ToString("s", CultureInfo.InvariantCulture) + "Z to " + to + ServiceName);
            Set("error", null);
            Set("status", "committed");
        }

        public void Remove() { File.Delete(m_file); }
    }

    /// <summary>A page the pen holds; the strokes written after the last download are dirty.</summary>
    public class SimPenPage : IPenPage
    {
        private readonly SimulatedPage m_page;
        private readonly DateTime m_lastDownload;

        public SimPenPage(SimulatedPage page, DateTime lastDownload)
        {
            m_page = page;
            m_lastDownload = lastDownload;
        }

        private TimeSpan Time(bool last)
        {
            SimulatedStroke[] strokes = m_page.Strokes;
            if (strokes.Length == 0) return TimeSpan.Zero;
            DateTime time = strokes[0].Start;
            foreach (SimulatedStroke stroke in strokes)
                if (last ? stroke.Start > time : stroke.Start < time) time = stroke.Start;
            return time - Evmetix.Constants.UtcReference;
        }

        public string PageAddress { get { return m_page.Address; } }
        public int CopyNumber { get { return 0; } }
        public int MinTimeSecond { get { return (int)Math.Floor(Time(false).TotalSeconds); } }
        public int MinTimeMilliSecond { get { return Time(false).Milliseconds; } }
        public int MaxTimeSecond { get { return (int)Math.Floor(Time(true).TotalSeconds); } }
        public int MaxTimeMilliSecond { get { return Time(true).Milliseconds; } }
        public int StrokeCount { get { return m_page.Strokes.Length; } }
        public int DirtyStrokeCount { get { return SimPen.NewStrokes(m_page, m_lastDownload); } }
        public int PageSize { get { return m_page.Strokes.Length; } }
        public bool HasPad { get { return m_page.HasPad; } }
    }

    public class SimPageList : R4.ComList, IPageList
    {
        public SimPageList(ICollection pages) : base(pages) { }
    }

    public class SimPairedDevices : R4.ComList, IPairedDevices
    {
        public SimPairedDevices(ICollection devices) : base(devices) { }
    }

    public class SimBatteryStatus : R4.SimBatteryStatus, IBatteryStatus
    {
        public SimBatteryStatus(int capacity) : base(capacity) { }
    }

    public class SimRevisions : R4.SimRevisions, IRevisions
    {
        public SimRevisions(SimulatedPen pen) : base(pen) { }
    }

    public class SimMemoryStatus : IMemoryStatus
    {
        private readonly int m_parametersUsed, m_parametersTotal, m_strokesUsed, m_strokesTotal;

        public SimMemoryStatus(int parametersUsed, int parametersTotal, int strokesUsed, int strokesTotal)
        {
            m_parametersUsed = parametersUsed;
            m_parametersTotal = parametersTotal;
            m_strokesUsed = strokesUsed;
            m_strokesTotal = strokesTotal;
        }

        public int ParametersUsed { get { return m_parametersUsed; } }
        public int ParametersTotal { get { return m_parametersTotal; } }
        public int StrokesUsed { get { return m_strokesUsed; } }
        public int StrokesTotal { get { return m_strokesTotal; } }
    }

    /// <summary>
    /// The owner, as the Lorretro stand-in keeps it ("owner-*" keys of pen.txt). A field the pen's
    /// enterprise service set is locked: "owner-FIELD-locked=1" (timezone, language, name, ...).
    /// </summary>
    public class SimUserData : R4.SimUserData, UserData
    {
        private readonly SimulatedPen m_pen;
        private readonly string m_prefix;

        public SimUserData(SimulatedPen pen, string prefix) : base(pen, prefix)
        {
            m_pen = pen;
            m_prefix = prefix;
        }

        IPostalAddress IUserData.InvoiceAddress { get { return new SimPostalAddress(m_pen, m_prefix + "invoice-"); } }
        IPostalAddress IUserData.DeliveryAddress { get { return new SimPostalAddress(m_pen, m_prefix + "delivery-"); } }

        private bool Locked(string field) { return m_pen.GetBool(m_prefix + field + "-locked", false); }

        public bool HomePhoneLocked { get { return Locked("home-phone"); } }
        public bool BusinessPhoneLocked { get { return Locked("business-phone"); } }
        public bool HomeFaxLocked { get { return Locked("home-fax"); } }
        public bool BusinessFaxLocked { get { return Locked("business-fax"); } }
        public bool TimezoneLocked { get { return Locked("timezone"); } }
        public bool FeedbackLanguageLocked { get { return Locked("language"); } }
        public bool CellPhoneLocked { get { return Locked("cell-phone"); } }
        public bool DeliveryAddressLocked { get { return Locked("delivery"); } }
        public bool PagerLocked { get { return Locked("pager"); } }
        public bool InvoiceAddressLocked { get { return Locked("invoice"); } }
        public bool EmailLocked { get { return Locked("email"); } }
        public bool NameLocked { get { return Locked("name"); } }
    }

    public class SimPostalAddress : R4.SimPostalAddress, PostalAddress
    {
        public SimPostalAddress(SimulatedPen pen, string prefix) : base(pen, prefix) { }
    }

    /// <summary>An address the pen offers for its mail and fax services: "shortcutN-*" keys of pen.txt.</summary>
    public class SimAddressShortcut : IAddressShortcut
    {
        private readonly SimulatedPen m_pen;
        private readonly string m_prefix;

        public SimAddressShortcut(SimulatedPen pen, string prefix) { m_pen = pen; m_prefix = prefix; }

        private string this[string key]
        {
            get { return m_pen.Get(m_prefix + key, ""); }
            set { m_pen.Set(m_prefix + key, value == null ? "" : value.Replace('\n', ' ')); }
        }

        public string Name { get { return this["name"]; } set { this["name"] = value; } }
        public string Email { get { return this["email"]; } set { this["email"] = value; } }
        public string CellPhone { get { return this["cell-phone"]; } set { this["cell-phone"] = value; } }
        public string Fax { get { return this["fax"]; } set { this["fax"] = value; } }

        internal static void Copy(IAddressShortcut from, IAddressShortcut to)
        {
            to.Name = from.Name;
            to.Email = from.Email;
            to.CellPhone = from.CellPhone;
            to.Fax = from.Fax;
        }
    }

    public class SimAddressShortcuts : R4.ComList, AddressShortcuts
    {
        public SimAddressShortcuts(ICollection shortcuts) : base(shortcuts) { }
    }

    /// <summary>
    /// An enterprise gateway (EPLS) this machine reaches: a file of gateways/ beside the pen
    /// folders, "host=" its address as a user types it, name=, id=, version=, pnp=1 when it
    /// activates pens, ssl=1, and user= and password= when it asks for them.
    /// </summary>
    public class SimEplsInfo : EplsInfo
    {
        private readonly Hashtable m_values;

        public SimEplsInfo(Hashtable values) { m_values = values; }

        internal static Hashtable Find(string host)
        {
            string dir = Path.Combine(PenFolders.Root, "gateways");
            if (host.Length > 0 && Directory.Exists(dir))
                foreach (string file in Directory.GetFiles(dir, "*.txt"))
                {
                    Hashtable values = KeyValueFile.Read(file);
                    if (string.Compare((string)values["host"], host.Trim(), true) == 0) return values;
                }
            return null;
        }

        private string this[string key] { get { return (string)m_values[key] ?? ""; } }

        public string Id { get { return this["id"]; } }
        public bool SupportsPnP { get { return this["pnp"] == "1"; } }
        public string HostUrl { get { return this["host"]; } }
        public bool UsesSSL { get { return this["ssl"] == "1"; } }
        public string SoapInterfaceUrl { get { return this["host"].TrimEnd('/') + "/soap"; } }
        public string Name { get { return this["name"]; } }
        public string Version { get { return this["version"]; } }
    }

    /// <summary>The pen's test commands, as the Lorretro stand-in runs them, and the R3 ones.</summary>
    public class SimTestCommands : R4.SimTestCommands, ITestCommands
    {
        private readonly SimulatedPen m_pen;
        private readonly PenManagerClass m_manager;

        public SimTestCommands(SimulatedPen pen, PenManagerClass manager) : base(pen)
        {
            m_pen = pen;
            m_manager = manager;
        }

        /// <summary>Forgets the last download: every stroke the pen holds is new again.</summary>
        public void RemoveTimeStamp() { SimPen.SetLastDownload(m_pen.Id, DateTime.MinValue); }

        /// <summary>Writes Count items into the pen's outbox, as if the pen had made them.</summary>
        public void AddOutboxItem(int Count, string PageAddress, short Magic, int Status, string Address, string Message, string Url, string ServiceName)
        {
            for (int i = 0; i < Count; i++)
            {
                SimOutboxItem item = SimOutboxItem.Create(m_pen, m_manager, DateTime.UtcNow.AddMilliseconds(i));
                item.Set("page", PageAddress);
                item.Set("pidget", Magic.ToString());
                item.Set("status", ((OutboxItemStatus)Status).ToString().ToLower());
                item.Set("address", Address);
                item.Set("message", Message);
                item.Set("url", Url);
                item.Set("service", ServiceName);
                if (m_manager != null) m_manager.RaiseOutboxItemAdded(m_pen.Id, item.TimestampSecond, item.TimestampMilliSecond);
            }
        }

        public void DfuDetach() { m_pen.Dock(false); }
        public void KHeapGetSizes() { }
        public void FsRead(string penPath, string pcPath) { File.Copy(Path.Combine(Path.Combine(m_pen.Folder, "fs"), penPath), pcPath, true); }

        public void FsWrite(string penPath, string pcPath)
        {
            Directory.CreateDirectory(Path.Combine(m_pen.Folder, "fs"));
            File.Copy(pcPath, Path.Combine(Path.Combine(m_pen.Folder, "fs"), penPath), true);
        }

        public void FillPagesAdvanced(string startPageAddress, int level, bool increnemtPage, bool logicalPage, bool eraseStrokes, bool percent, int eraseStrokeLevel, string inputString) { }
    }
}

namespace Evmetix.Lpls30.NotificationHandler
{
    using Evmetix.Lpls30.DockingEngine;

    /// <summary>
    /// The data handler of one local copy, as the Lorretro one: its subscribers are the
    /// registered applications, one for each category of the copied pages. Completing the upload
    /// moves the pen's download time stamp to the last stroke copied.
    /// </summary>
    [ProgId("Evmetix.Lpls30.NotificationHandler.DataHandler.1")]
    public class DataHandlerClass : Evmetix.Lorretro.NotificationHandler.DataHandlerClass, IDataHandler
    {
        private readonly SimulatedPen m_pen;

        public DataHandlerClass(SimulatedPen pen) : base(pen) { m_pen = pen; }

        public string penId { get { return m_pen.Id; } }
        public int SyncNumber { get { return m_pen.GetInt("sync-number", 0); } }

        ISubscribers IDataHandler.Subscribers
        {
            get
            {
                ArrayList subscribers = new ArrayList();
                foreach (R4.ISubscriber subscriber in Subscribers)
                    subscribers.Add(new SimSubscriber(subscriber));
                return new SimSubscribers(subscribers);
            }
        }

        void IDataHandler.CompleteUpload()
        {
            CompleteUpload();
            DateTime stamp = SimPen.LastDownload(m_pen.Id);
            foreach (SimulatedPage page in m_pen.Pages(true))
                foreach (SimulatedStroke stroke in page.Strokes)
                    if (stroke.Start > stamp) stamp = stroke.Start;
            SimPen.SetLastDownload(m_pen.Id, stamp);
        }

        /// <summary>The copy is given up: the PC side forgets it.</summary>
        public void AbortUpload() { m_pen.DeletePages(true); }

        /// <summary>Pads come from the pen's service provider, which this machine cannot reach.</summary>
        public void DownloadPads()
        {
            throw new COMException("No pad server can be reached to download the missing pads", (int)Calbelia.Pen.Lpls.ErrorCode.EVMETIX_E_PAD_NOT_FOUND);
        }
    }

    /// <summary>A registered application, as the Lorretro data handler finds it.</summary>
    public class SimSubscriber : ISubscriber
    {
        private readonly R4.ISubscriber m_subscriber;

        public SimSubscriber(R4.ISubscriber subscriber) { m_subscriber = subscriber; }

        public string ProgId { get { return m_subscriber.ProgId; } }
        public string PaperCategory { get { return m_subscriber.PaperCategory; } }
        public string[] PageAddresses { get { return m_subscriber.PageAddresses; } }
        public bool DefaultApplication { get { return m_subscriber.DefaultApplication; } }
        public Calbelia.Pen.Lpls.DockingEngine.ApplicationTypes ApplicationType { get { return m_subscriber.ApplicationType; } }
        public void Notify() { m_subscriber.Notify(); }
    }

    public class SimSubscribers : R4.ComList, ISubscribers
    {
        public SimSubscribers(ICollection subscribers) : base(subscribers) { }

        public new ISubscriber Item(int index) { return (ISubscriber)base.Item(index); }
    }
}
