/*
 * Reads and writes device settings held in the product profile. The nested TransactionLog class
 * exposes typed settings that all go through one shared transaction-log section object. Static
 * methods store, remove and list extension entries, with one sub-section for each extension id.
 * The static constructor builds the log, calls Settings.Initialize and then opens that section, so
 * the setup is done before any property or method runs. The Extensions property walks every
 * extension sub-section, resolves a code base from the first supported entry it meets, and drops
 * repeats.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Runtime.CompilerServices;
using System.Security;
using Calbelia.Diagnostics.Log;
using Calbelia.Profile;
using Calbelia.IO;
using Calbelia.Runtime.Remoting.Configuration;
using Calbelia.Text;
using Calbelia.Threading;
using Calbelia.Pen;
using Calbelia.Pen.Device.TransactionLog;

namespace Calbelia.Pen.Device
{
  public class Configuration
  {
    /// <summary>
    /// Holds the section paths, entry names and defaults; it is private, so only this class builds
    /// profile keys from them.
    /// </summary>
    private class Constants
    {
      public class TransactionLog
      {
        public const string Section = "Device\\TransactionLog";

        public class Entry
        {
          public const string DisplayMode = "DisplayMode";
          public const string MultiPageStyle = "MultiPageStyle";
          public const string AutoVisitUrlMax = "AutoVisitUrlMax";
          public const string CloseOnUndocked = "CloseOnUndocked";
          public const string ShowAllVisible = "ShowAllVisible";
          public const string HideCompletedItems = "HideCompletedItems";
          public const string ShowForAllPens = "ShowForAllPens";
        }

        public class Default
        {
          /// <summary>
          /// Enum defaults are kept as int constants because the profile holds these settings as
          /// ints; the getters cast the stored int back to the enum.
          /// </summary>
          public const int DisplayMode = (int)Calbelia.Pen.Device.TransactionLog.DisplayMode.IfRequired;
          public const int MultiPageStyle = (int)Calbelia.Pen.Device.TransactionLog.MultiPageStyle.ShowLastPage;
          public const int AutoVisitUrlMax = 1;
          public const bool CloseOnUndocked = true;
          public const bool ShowAllVisible = false;
          public const bool HideCompletedItems = true;
          public const bool ShowForAllPens = false;
        }
      }

      public class Extensions
      {
        public const string Section = "Device\\Extensions";
      }

      public class Extension
      {
        /// <summary>
        /// This is the same path shape that GetExtensionSection builds by appending the id after a
        /// backslash.
        /// </summary>
        public const string Section = "Device\\Extensions\\{0}";

        public class Entry
        {
          public const string RemoteUri = "RemoteUri";
          public const string ComProgId = "ComProgId";
          public const string CodeBase = "CodeBase";
        }
      }
    }

    /// <summary>
    /// Each getter passes its matching default to the shared section's GetValue, and each enum
    /// setter writes the value's int.
    /// </summary>
    public class TransactionLog
    {
      public static DisplayMode DisplayMode
      {
        get { return (DisplayMode)m_transactionLog.GetValue(Constants.TransactionLog.Entry.DisplayMode, Constants.TransactionLog.Default.DisplayMode); }
        set { m_transactionLog.SetValue(Constants.TransactionLog.Entry.DisplayMode, (int)value); }
      }

      public static int AutoVisitUrlMax
      {
        get { return m_transactionLog.GetValue(Constants.TransactionLog.Entry.AutoVisitUrlMax, Constants.TransactionLog.Default.AutoVisitUrlMax); }
        set { m_transactionLog.SetValue(Constants.TransactionLog.Entry.AutoVisitUrlMax, value); }
      }

      public static bool CloseOnUndocked
      {
        get { return m_transactionLog.GetValue(Constants.TransactionLog.Entry.CloseOnUndocked, Constants.TransactionLog.Default.CloseOnUndocked); }
        set { m_transactionLog.SetValue(Constants.TransactionLog.Entry.CloseOnUndocked, value); }
      }

      public static bool ShowAllVisible
      {
        get { return m_transactionLog.GetValue(Constants.TransactionLog.Entry.ShowAllVisible, Constants.TransactionLog.Default.ShowAllVisible); }
        set { m_transactionLog.SetValue(Constants.TransactionLog.Entry.ShowAllVisible, value); }
      }

      public static bool HideCompletedItems
      {
        get { return m_transactionLog.GetValue(Constants.TransactionLog.Entry.HideCompletedItems, Constants.TransactionLog.Default.HideCompletedItems); }
        set { m_transactionLog.SetValue(Constants.TransactionLog.Entry.HideCompletedItems, value); }
      }

      public static MultiPageStyle MultiPageStyle
      {
        get { return (MultiPageStyle)m_transactionLog.GetValue(Constants.TransactionLog.Entry.MultiPageStyle, Constants.TransactionLog.Default.MultiPageStyle); }
        set { m_transactionLog.SetValue(Constants.TransactionLog.Entry.MultiPageStyle, (int)value); }
      }

      public static bool ShowForAllPens
      {
        get { return m_transactionLog.GetValue(Constants.TransactionLog.Entry.ShowForAllPens, Constants.TransactionLog.Default.ShowForAllPens); }
        set { m_transactionLog.SetValue(Constants.TransactionLog.Entry.ShowForAllPens, value); }
      }
    }

    /// <summary>
    /// Pairs an extension id with its resolved code base; any code that derives the ready event
    /// from the same id reaches the same named event.
    /// </summary>
    public struct Extension
    {
      private string m_id;
      private string m_codeBase;

      public Extension(string id, string codeBase)
      {
        m_id = id;
        m_codeBase = codeBase;
      }

      public void WaitReady()
      {
        // Blocks with no timeout until the named event for this id is signalled.
        CreateReadyEvent(m_id).WaitOne();
      }

      /// <summary>
      /// The event name comes from GetExtensionGuid, so a caller that signals and a caller of
      /// WaitReady must pass the same id.
      /// </summary>
      public static NamedManualResetEvent CreateReadyEvent(string id)
      {
        return new NamedManualResetEvent(GetExtensionGuid(id), false);
      }

      public string Id
      {
        get { return m_id; }
      }

      public string CodeBase
      {
        get { return m_codeBase; }
      }

      private static string GetExtensionGuid(string id)
      {
        // Appends a fixed suffix to the id, so for example "Notes" becomes "Notes-" followed by
        // that suffix.
        return string.Format("{0}-FEE4EDFB-6F77-47e9-A030-331DE50F25D3", id);
      }
    }

    /// <summary>
    /// Static and shared by every method here; it is set once, in the static constructor.
    /// </summary>
    [NonSerialized] private static Log Log;
    [NonSerialized] private static ISingleSectionProfile m_transactionLog;

    /// <summary>
    /// This runs once, before the first use of any static member. If it throws, every later access
    /// to the type fails with TypeInitializationException.
    /// </summary>
    static Configuration()
    {
      Log = new Log();

      Settings.Initialize();

      // Opened on CurrentProduct, while extension writes in SetExtensionValue go through
      // CurrentProduct.LocalMachine.
      m_transactionLog = new SingleSectionProfile(ProfileRepository.CurrentProduct, Constants.TransactionLog.Section);
    }

    /// <summary>
    /// Each setter writes one entry in the extension's section; GetExtensionCodeBase later resolves
    /// whichever of these three entries it meets first.
    /// </summary>
    public static void SetExtensionRemoteUri(string extensionId, string val) { SetExtensionValue(extensionId, Constants.Extension.Entry.RemoteUri, val); }
    public static void SetExtensionComProgId(string extensionId, string val) { SetExtensionValue(extensionId, Constants.Extension.Entry.ComProgId, val); }
    public static void SetExtensionCodeBase(string extensionId, string val) { SetExtensionValue(extensionId, Constants.Extension.Entry.CodeBase, val); }

    /// <summary>
    /// Removes the extension's whole section. A SecurityException is only logged as a warning and
    /// the call returns normally, while any other exception reaches the caller.
    /// </summary>
    public static void RemoveExtension(string extensionId)
    {
      string section = GetExtensionSection(extensionId);

      IProfile profile = ProfileRepository.CurrentProduct;
      try
      {
        profile.RemoveSection(section);
      }
      catch (SecurityException e)
      {
        Log.LogWarning(e);
      }
    }

    public static Extension[] Extensions
    {
      get
      {
        ArrayList list = new ArrayList();
        ArrayList codeBases = new ArrayList();

        IProfile profile = ProfileRepository.CurrentProduct;
        // The id of each sub-section is taken as the tail after its last backslash, so
        // "Device\Extensions\Notes" gives "Notes".
        string[] sections = profile.GetSections(Constants.Extensions.Section);
        foreach (string section in sections)
        {
          string codeBase = GetExtensionCodeBase(section);
          string id = StringServices.SplitLastGetTail('\\', section);

          // A section with no recognised entry gives null and is skipped. When two sections
          // resolve to the same code base, only the first one listed is kept; ArrayList.Contains
          // compares the strings case-sensitively.
          if (codeBase != null && !codeBases.Contains(codeBase))
          {
            codeBases.Add(codeBase);
            list.Add(new Extension(id, codeBase));
          }
        }

        // When no section qualifies, this returns an empty array, not null.
        return (Extension[])list.ToArray(typeof(Extension));
      }
    }

    private static string GetExtensionSection(string extensionId)
    {
      // 256 is only the starting capacity, and longer ids grow the buffer. For example, id "Notes"
      // gives "Device\Extensions\Notes".
      StringBuilder section = new StringBuilder(Constants.Extensions.Section, 256);
      section.Append('\\');
      section.Append(extensionId);
      return section.ToString();
    }

    private static void SetExtensionValue(string extensionId, string entry, string value)
    {
      // Writes go to the LocalMachine scope of the product profile.
      IProfile profile = ProfileRepository.CurrentProduct.LocalMachine;
      string section = GetExtensionSection(extensionId);

      // A missing entry reads as an empty string, so setting an empty value on an absent entry
      // writes nothing.
      string currentValue = profile.GetValue(section, entry, string.Empty);
      // The comparison is case-insensitive and invariant, so a new value that differs only in case
      // is not written and the stored casing stays.
      if (string.Compare(currentValue, value, true, CultureInfo.InvariantCulture) != 0)
      {
        profile.SetValue(section, entry, value);
      }
    }
    /// <summary>
    /// Returns the code base for one section, decided by the first of CodeBase, ComProgId or
    /// RemoteUri in the profile's entry order, not by a fixed priority. A CodeBase value is
    /// returned as stored, a ProgId goes through the COM server path lookup and a URI through
    /// LocalServiceType. Returns null when none of the three entries is present.
    /// </summary>
    private static string GetExtensionCodeBase(string section)
    {
      IProfile profile = ProfileRepository.CurrentProduct;
      string[] entries = profile.GetEntries(section);
      foreach (string entry in entries)
      {
        switch (entry)
        {
          case Constants.Extension.Entry.CodeBase:
          {
            // An empty stored value returns an empty string, which the Extensions property still
            // lists because it filters out only null.
            return profile.GetValue(section, entry, string.Empty);
          }
          case Constants.Extension.Entry.ComProgId:
          {
            string progId = profile.GetValue(section, entry, string.Empty);
            return PathServices.GetComServerPath(progId);
          }
          case Constants.Extension.Entry.RemoteUri:
          {
            string uri = profile.GetValue(section, entry, string.Empty);
            LocalServiceType serviceType = new LocalServiceType(uri);
            return serviceType.CodeBase;
          }
        }
      }

      return null;
    }
  }
}
