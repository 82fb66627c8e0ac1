/*
 * Declares a disposable table of named resources, returned as plain objects, strings, bitmaps,
 * images, icons or cursors. Each getter comes in four overloads: by name alone, with a
 * CultureInfo, with a namespace suffix, or with both. Keys are listed through the same suffix
 * choice, with an optional fullName flag. Caching, case handling and typed resource management are
 * switches that can be read and set on the table itself.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Calbelia.Resources {
  /// <summary>
  /// Because the table extends IDisposable, whoever holds one should dispose it when done.
  /// </summary>
  public interface IResourceTable : IDisposable {
    ICollection GetKeys();
    ICollection GetKeys(bool fullName);
    ICollection GetKeys(string namespaceSuffix);
    ICollection GetKeys(string namespaceSuffix, bool fullName);
    object GetObject(string name);
    object GetObject(string name, CultureInfo culture);
    object GetObject(string namespaceSuffix, string name);
    object GetObject(string namespaceSuffix, string name, CultureInfo culture);
    string GetString(string name);
    string GetString(string name, CultureInfo culture);
    string GetString(string namespaceSuffix, string name);
    string GetString(string namespaceSuffix, string name, CultureInfo culture);
    Bitmap GetBitmap(string name);
    Bitmap GetBitmap(string name, CultureInfo culture);
    Bitmap GetBitmap(string namespaceSuffix, string name);
    Bitmap GetBitmap(string namespaceSuffix, string name, CultureInfo culture);
    Image GetImage(string name);
    Image GetImage(string name, CultureInfo culture);
    Image GetImage(string namespaceSuffix, string name);
    Image GetImage(string namespaceSuffix, string name, CultureInfo culture);
    Icon GetIcon(string name);
    Icon GetIcon(string name, CultureInfo culture);
    Icon GetIcon(string namespaceSuffix, string name);
    Icon GetIcon(string namespaceSuffix, string name, CultureInfo culture);
    Cursor GetCursor(string name);
    Cursor GetCursor(string name, CultureInfo culture);
    Cursor GetCursor(string namespaceSuffix, string name);
    Cursor GetCursor(string namespaceSuffix, string name, CultureInfo culture);

    /// <summary>
    ///   Determines if the table should cache resources as they are loaded.
    /// </summary>
    bool UseCache { 
      get; 
      set; 
    }

    /// <summary>
    ///   Determines if resource name case is important.
    /// </summary>
    bool IgnoreCase { 
      get; 
      set; 
    }
    /// <summary>
    /// This switch has no description; its effect is defined by the implementing class.
    /// </summary>
    bool ManageTypedResources { 
      get; 
      set; 
    }
  }

}
