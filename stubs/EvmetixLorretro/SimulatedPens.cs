// Stands in for the pen itself and the PC-side stroke store of the Evmetix drivers (Lorretro, and
// Lpls 3.0 in ../EvmetixLpls30): a simulated pen is a folder a user writes (see README.md), read by
// every process that uses the driver classes, so the device engine and the download engine see
// the same pen.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Evmetix.Simulation
{
    /// <summary>The folder that holds the simulated pens, one sub-folder a pen.</summary>
    public sealed class PenFolders
    {
        private PenFolders() { }

        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("EVMETIX_PENS");
                if (root == null || root.Length == 0)
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.Combine("Evmetix", "Pens"));
                return root;
            }
        }

        /// <summary>Every pen folder that holds a pen.txt.</summary>
        public static SimulatedPen[] All()
        {
            ArrayList pens = new ArrayList();
            if (Directory.Exists(Root))
            {
                string[] dirs = Directory.GetDirectories(Root);
                Array.Sort(dirs);
                foreach (string dir in dirs)
                {
                    if (File.Exists(Path.Combine(dir, "pen.txt")))
                    {
                        try { pens.Add(new SimulatedPen(dir)); }
                        catch (FormatException) { }
                    }
                }
            }
            return (SimulatedPen[])pens.ToArray(typeof(SimulatedPen));
        }

        /// <summary>The pen with this display id (or serial number), or null.</summary>
        public static SimulatedPen Find(string penId)
        {
            foreach (SimulatedPen pen in All())
                if (string.Compare(pen.Id, penId, true) == 0 || string.Compare(pen.SerialText, penId, true) == 0)
                    return pen;
            return null;
        }
    }

    /// <summary>
    /// One simulated pen: pen.txt (key=value lines), the file "docked" while it sits in its cradle,
    /// pages/ (what the pen holds) and local/ (what was copied to the PC).
    /// </summary>
    public sealed class SimulatedPen
    {
        private readonly string m_dir;

        public SimulatedPen(string dir)
        {
            m_dir = dir;
            if (Serial == 0)
                throw new FormatException("pen.txt of " + dir + " has no id");
        }

        public string Folder { get { return m_dir; } }

        private string PenFile { get { return Path.Combine(m_dir, "pen.txt"); } }
        public string PagesFolder { get { return Path.Combine(m_dir, "pages"); } }
        public string LocalFolder { get { return Path.Combine(m_dir, "local"); } }

        /// <summary>The serial number: "id=0x..." in hex, or a display id such as AAA-BBB-CCC-DD.</summary>
        public ulong Serial
        {
            get
            {
                string id = Get("id", "").Trim();
                if (id.Length == 0) return 0;
                if (id.StartsWith("0x") || id.StartsWith("0X"))
                    return ulong.Parse(id.Substring(2), NumberStyles.HexNumber);
                return new Evmetix.PenId(id);
            }
        }

        public string SerialText { get { return "0x" + Serial.ToString("X"); } }

        /// <summary>The display id, as Evmetix.PenId writes the serial number.</summary>
        public string Id { get { return new Evmetix.PenId(Serial).ToString(); } }

        public string Platform { get { return Get("platform", "X/R4.2/Dickens"); } }

        /// <summary>The pen as the PHAL service describes it (after the message kind).</summary>
        public string Header
        {
            get { return "\r\n\r\npen-id=" + SerialText + "\r\npen-platform=" + Platform + "\r\npen-brand=" + Brand + "\0"; }
        }
        public string Brand { get { return Get("brand", "Calbelia"); } }

        /// <summary>The platform's revision, the second part of "platform=": R3, R4.1, R4.2.</summary>
        public string Revision
        {
            get
            {
                string[] parts = Platform.Split('/');
                return parts.Length > 1 ? parts[1] : "";
            }
        }

        public bool IsLorretro { get { return Revision == "R4.1" || Revision == "R4.2"; } }

        public bool IsLpls30 { get { return Revision == "R3"; } }

        public bool Docked { get { return File.Exists(Path.Combine(m_dir, "docked")); } }

        public void Dock(bool docked)
        {
            string file = Path.Combine(m_dir, "docked");
            if (docked) File.WriteAllText(file, DateTime.UtcNow.ToString("o"));
            else if (File.Exists(file)) File.Delete(file);
        }

        // ---- pen.txt ----

        public string Get(string key, string defaultValue)
        {
            Hashtable values = Read();
            string value = values[key] as string;
            return value == null ? defaultValue : value;
        }

        public int GetInt(string key, int defaultValue)
        {
            int value;
            return int.TryParse(Get(key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public bool GetBool(string key, bool defaultValue)
        {
            string value = Get(key, "").Trim().ToLower();
            if (value == "1" || value == "true" || value == "yes") return true;
            if (value == "0" || value == "false" || value == "no") return false;
            return defaultValue;
        }

        /// <summary>Sets one key of pen.txt (null removes it), keeping the other lines.</summary>
        public void Set(string key, string value)
        {
            KeyValueFile.Set(PenFile, key, value);
        }

        private Hashtable Read()
        {
            return KeyValueFile.Read(PenFile);
        }

        // ---- pages ----

        /// <summary>The pages the pen holds (pages/), or the ones copied to the PC (local/).</summary>
        public SimulatedPage[] Pages(bool local)
        {
            string dir = local ? LocalFolder : PagesFolder;
            ArrayList pages = new ArrayList();
            if (Directory.Exists(dir))
            {
                string[] files = Directory.GetFiles(dir, "*.txt");
                Array.Sort(files);
                foreach (string file in files)
                    pages.Add(new SimulatedPage(file));
            }
            return (SimulatedPage[])pages.ToArray(typeof(SimulatedPage));
        }

        public SimulatedPage LocalPage(string address)
        {
            string file = Path.Combine(LocalFolder, address + ".txt");
            return File.Exists(file) ? new SimulatedPage(file) : null;
        }

        /// <summary>Copies every page of the pen to the PC side; returns the strokes copied.</summary>
        public int CopyToLocal()
        {
            Directory.CreateDirectory(LocalFolder);
            int strokes = 0;
            foreach (SimulatedPage page in Pages(false))
            {
                File.Copy(page.File, Path.Combine(LocalFolder, Path.GetFileName(page.File)), true);
                strokes += page.Strokes.Length;
            }
            return strokes;
        }

        public void DeletePages(bool local)
        {
            string dir = local ? LocalFolder : PagesFolder;
            if (Directory.Exists(dir))
                foreach (string file in Directory.GetFiles(dir, "*.txt"))
                    System.IO.File.Delete(file);
        }

        public void DeleteLocalPage(string address)
        {
            string file = Path.Combine(LocalFolder, address + ".txt");
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
        }

        /// <summary>Appends one line to notifications.log (what the driver told the applications).</summary>
        public void LogNotification(string line)
        {
            System.IO.File.AppendAllText(Path.Combine(m_dir, "notifications.log"), DateTime.Now.ToString("s") + " " + line + "\n");
        }

        /// <summary>
        /// The applications registered with the driver: applications.txt in the pens folder holds
        /// lines "ProgId=category;category"; without it, the pen host's data application of the
        /// pen's driver is registered for the categories its director declares.
        /// </summary>
        public Hashtable Applications()
        {
            Hashtable apps = new Hashtable();
            string file = Path.Combine(PenFolders.Root, "applications.txt");
            if (System.IO.File.Exists(file))
            {
                foreach (string line in System.IO.File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && !line.TrimStart().StartsWith("#"))
                        apps[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            else
            {
                apps[IsLpls30 ? "Calbelia.Pen.LplsHost4.DataApplication30.1" : "Calbelia.Pen.LplsHost4.DataApplication42.1"] = "evmetix::notepad;evmetix::unknown;evmetix::note";
            }
            return apps;
        }
    }

    /// <summary>A file of "key=value" lines (pen.txt, an outbox item), read and written by key.</summary>
    public sealed class KeyValueFile
    {
        private KeyValueFile() { }

        /// <summary>Sets one key (null removes it), keeping the other lines.</summary>
        public static void Set(string file, string key, string value)
        {
            lock (typeof(KeyValueFile))
            {
                string[] lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
                StringBuilder text = new StringBuilder();
                bool done = false;
                foreach (string line in lines)
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && line.Substring(0, eq).Trim() == key)
                    {
                        if (!done && value != null) text.Append(key).Append('=').Append(value).Append('\n');
                        done = true;
                        continue;
                    }
                    text.Append(line).Append('\n');
                }
                if (!done && value != null) text.Append(key).Append('=').Append(value).Append('\n');
                // Written beside and moved over the file, so that another process never reads it
                // half written.
                string temporary = file + "." + System.Diagnostics.Process.GetCurrentProcess().Id + ".tmp";
                File.WriteAllText(temporary, text.ToString());
                if (File.Exists(file)) File.Replace(temporary, file, null);
                else File.Move(temporary, file);
            }
        }

        public static Hashtable Read(string file)
        {
            Hashtable values = new Hashtable();
            if (!File.Exists(file)) return values;
            foreach (string line in File.ReadAllLines(file))
            {
                string trimmed = line.Trim();
                if (trimmed.Length == 0 || trimmed.StartsWith("#")) continue;
                int eq = trimmed.IndexOf('=');
                if (eq <= 0) continue;
                values[trimmed.Substring(0, eq).Trim()] = trimmed.Substring(eq + 1).Trim();
            }
            return values;
        }
    }

    /// <summary>
    /// Watches the "docked" files of the pens one driver handles, every half second, and reports
    /// each pen that docks or undocks; the pens docked when the watch starts are not reported.
    /// </summary>
    public sealed class DockWatch : IDisposable
    {
        public delegate bool Filter(SimulatedPen pen);
        public delegate void Handler(SimulatedPen pen, bool docked);

        private readonly Filter m_handles;
        private readonly Handler m_changed;
        private Hashtable m_docked;
        private Timer m_timer;

        public DockWatch(Filter handles, Handler changed)
        {
            m_handles = handles;
            m_changed = changed;
            m_docked = Docked();
            m_timer = new Timer(new TimerCallback(Poll), null, 500, 500);
        }

        public void Dispose()
        {
            Timer timer = m_timer;
            m_timer = null;
            if (timer != null) timer.Dispose();
        }

        /// <summary>The docked pens the driver handles, by display id.</summary>
        private Hashtable Docked()
        {
            Hashtable docked = new Hashtable();
            foreach (SimulatedPen pen in PenFolders.All())
                if (m_handles(pen) && pen.Docked)
                    docked[pen.Id] = pen;
            return docked;
        }

        private void Poll(object state)
        {
            if (!Monitor.TryEnter(this)) return;
            try
            {
                Hashtable now = Docked(), before = m_docked;
                m_docked = now;
                foreach (string id in before.Keys)
                    if (!now.ContainsKey(id)) m_changed((SimulatedPen)before[id], false);
                foreach (string id in now.Keys)
                    if (!before.ContainsKey(id)) m_changed((SimulatedPen)now[id], true);
            }
            catch (IOException)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// One page file, named after its page address (for example 1.2.3.4.txt). Lines: "key=value"
    /// (category, service, pad, page-number, pages, width, height) and one line a stroke:
    /// "stroke &lt;UTC time&gt; x,y[,force] x,y[,force] ...".
    /// </summary>
    public sealed class SimulatedPage
    {
        public const int SampleMilliseconds = 13;

        private readonly string m_file;
        private readonly Hashtable m_values = new Hashtable();
        private readonly ArrayList m_strokes = new ArrayList();

        public SimulatedPage(string file)
        {
            m_file = file;
            foreach (string raw in System.IO.File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line.StartsWith("stroke "))
                {
                    m_strokes.Add(SimulatedStroke.Parse(line.Substring(7)));
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0) m_values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        public string File { get { return m_file; } }
        public string Address { get { return Path.GetFileNameWithoutExtension(m_file); } }
        public SimulatedStroke[] Strokes { get { return (SimulatedStroke[])m_strokes.ToArray(typeof(SimulatedStroke)); } }

        public string Get(string key, string defaultValue)
        {
            string value = m_values[key] as string;
            return value == null ? defaultValue : value;
        }

        public Hashtable Values { get { return m_values; } }

        public string Category { get { return Get("category", "evmetix::notepad"); } }
        public string Service { get { return Get("service", ""); } }
        public bool HasPad { get { return m_values.ContainsKey("pad"); } }
    }

    public sealed class SimulatedStroke
    {
        public DateTime Start;
        public int[] X;
        public int[] Y;
        public int[] Force;

        public static SimulatedStroke Parse(string text)
        {
            string[] parts = text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            SimulatedStroke stroke = new SimulatedStroke();
            stroke.Start = DateTime.Parse(parts[0], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
            int count = parts.Length - 1;
            stroke.X = new int[count];
            stroke.Y = new int[count];
            stroke.Force = new int[count];
            for (int i = 0; i < count; i++)
            {
                string[] xyf = parts[i + 1].Split(',');
                stroke.X[i] = int.Parse(xyf[0], CultureInfo.InvariantCulture);
                stroke.Y[i] = int.Parse(xyf[1], CultureInfo.InvariantCulture);
                stroke.Force[i] = xyf.Length > 2 ? int.Parse(xyf[2], CultureInfo.InvariantCulture) : 128;
            }
            return stroke;
        }
    }
}
