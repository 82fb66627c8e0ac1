using System;
using System.Data;
using System.Text;

namespace Calbelia.Profile {

  /// <summary>
  /// Profile type identifiers.
  /// </summary>
  public enum Principal {
    /// <summary>
    /// Values are explicit and may be stored or compared as numbers, so keep each existing member's
    /// number when adding or reordering.
    /// </summary>
    Unknown           = 0x0,
    AllUsers          = 0x1,
    DefaultUser       = 0x2,
    CurrentUser       = 0x3,
    LocalDefaultUser  = 0x4,
    LocalCurrentUser  = 0x5,
    LocalMachine      = 0x6,
    /// <summary>
    /// The current user's settings over the local machine's (both registry hives).
    /// </summary>
    CurrentUserAndMachine = 0x7,
  }

  /// <summary>
  /// A container for profile values.
  /// </summary>
  public interface IProfile {
    
    /// <summary>
    /// Gets this profiles identifier.
    /// </summary>
    ProfileId Id { 
      get; 
    }

    /// <summary>
    /// Gets or sets the file encoding.
    /// </summary>
    Encoding Encoding { 
      get; 
      set; 
    }

    /// <summary>
    /// Gets an IDisposable that buffers any Save and Commit requests until disposed.
    /// </summary>
    IDisposable Buffering { 
      get; 
    }
    /// <summary>
    /// Each accessor below returns the profile layer for the matching Principal, so callers can
    /// read or write one layer instead of this profile.
    /// </summary>
    IProfile AllUsers { 
      get; 
    }
    IProfile DefaultUser { 
      get; 
    }
    IProfile CurrentUser { 
      get; 
    }
    IProfile LocalDefaultUser { 
      get; 
    }
    IProfile LocalCurrentUser { 
      get; 
    }
    IProfile LocalMachine { 
      get; 
    }

    /// <summary>
    /// Returns the raw stored object; the typed overloads below take a default used when no value
    /// can be returned.
    /// </summary>
    object GetValue(string section, string entry);

    /// <summary>
    /// The overloads differ only by the default's type, so the literal passed picks the overload: 0
    /// gives the int version and 0L the long one.
    /// </summary>
    string GetValue(string section, string entry, string defaultValue);

    int GetValue(string section, string entry, int defaultValue);

    long GetValue(string section, string entry, long defaultValue);

    double GetValue(string section, string entry, double defaultValue);

    bool GetValue(string section, string entry, bool defaultValue);

    /// <summary>
    /// SetValue and SetObject are separate members, so a value written through one should be read
    /// back through the matching getter.
    /// </summary>
    void SetValue(string section, string entry, object value);
    void SetObject(string section, string entry, object value);
    object GetObject(string section, string entry);
    object GetObject(string section, string entry, object defaultObject);
    /// <summary>
    /// Section data can also be handled as a DataTable, and the whole profile as a DataSet through
    /// the Data property.
    /// </summary>
    DataTable GetData(string section);
    void SetData(string section, DataTable data);
    /// <summary>
    /// This overload takes no section name, so the target section has to come from the table
    /// itself.
    /// </summary>
    void SetData(DataTable data);

    DataSet Data { 
      get; 
      set; 
    }

    /// <summary>
    /// Determines if the specified entry exists for the section.
    /// </summary>
    /// <param name="section">Profile section</param>
    /// <param name="entry">Profile entry to find</param>
    /// <returns>True of entry exists, otherwise false.</returns>
    bool HasEntry(string section, string entry);

    /// <summary>
    /// Removes a profile entry.
    /// </summary>
    /// <param name="section">Profile section</param>
    /// <param name="entry">Entry to remove</param>
    void RemoveEntry(string section, string entry);
    /// <summary>
    /// HasEntries asks whether a section holds any entries, while HasSection asks whether the
    /// section exists at all.
    /// </summary>
    bool HasEntries(string section);
    string[] GetEntries(string section);
    bool HasSection(string section);
    void RemoveSection(string section);
    string[] GetSections();
    /// <summary>
    /// The rootSection overload narrows the result to sections under that root.
    /// </summary>
    string[] GetSections(string rootSection);

    /// <summary>
    /// Clears all values in this profile.
    /// </summary>
    void Clear();
  }

  /// <summary>
  /// Same contract as IProfile, bound to the single section named by Section, so most members drop
  /// the section argument and take an optional subsection.
  /// </summary>
  public interface ISingleSectionProfile {
    
    /// <summary>
    /// Gets this profiles identifier.
    /// </summary>
    ProfileId Id { 
      get; 
    }

    /// <summary>
    /// Gets or sets the file encoding.
    /// </summary>
    Encoding Encoding { 
      get; 
      set; 
    }
    ISingleSectionProfile AllUsers { 
      get; 
    }
    ISingleSectionProfile DefaultUser { 
      get; 
    }
    ISingleSectionProfile CurrentUser { 
      get; 
    }
    ISingleSectionProfile LocalDefaultUser { 
      get; 
    }
    ISingleSectionProfile LocalCurrentUser { 
      get; 
    }
    ISingleSectionProfile LocalMachine { 
      get; 
    }

    /// <summary>
    /// There is no long overload here, unlike IProfile, so a long default resolves to the double
    /// overload.
    /// </summary>
    object GetValue(string entry);

    string GetValue(string entry, string defaultValue);

    int GetValue(string entry, int defaultValue);

    double GetValue(string entry, double defaultValue);

    bool GetValue(string entry, bool defaultValue);

    void SetValue(string entry, object value);
    void SetObject(string entry, object value);
    object GetObject(string entry);
    object GetObject(string entry, object defaultObject);

    DataTable Data { 
      get; 
      set; 
    }

    /// <summary>
    /// Determines if the specified entry exists for the section.
    /// </summary>
    /// <param name="entry">Profile entry to find</param>
    /// <returns>True of entry exists, otherwise false.</returns>
    bool HasEntry(string entry);

    /// <summary>
    /// Removes a profile entry.
    /// </summary>
    /// <param name="entry">Entry to remove</param>
    void RemoveEntry(string entry);
    /// <summary>
    /// The parameterless forms act on Section itself and the subsection forms on a section below
    /// it.
    /// </summary>
    bool HasEntries();
    string[] GetEntries();
    bool HasEntry(string subsection, string entry);
    void RemoveEntry(string subsection, string entry);
    bool HasEntries(string subsection);
    string[] GetEntries(string subsection);

    /// <summary>
    /// The root section of this sub section profile
    /// </summary>
    string Section { 
      get; 
    }
    bool HasSection();
    void RemoveSection();
    bool HasSection(string subsection);
    void RemoveSection(string subsection);
    string[] GetSections();
    string[] GetSections(string rootSubSection);
  }
}
