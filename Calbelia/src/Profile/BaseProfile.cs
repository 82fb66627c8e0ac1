/*
 * Supplies the shared behavior of profiles, which are stores of values addressed by section and
 * entry. Subclasses implement only the raw get, set, remove and enumerate primitives plus Create.
 * Everything here is built on those primitives: typed reads with defaults, binary object storage
 * as hex strings, DataTable and DataSet export and import, existence tests, Clear and the
 * principal-sibling properties. Overriding a primitive therefore changes all of them.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Globalization;

namespace Calbelia.Profile
{
/// <summary>
/// Abstract base class for all profile classes.
/// </summary>
public abstract class BaseProfile : IProfile
{
	/// <summary>
	/// Column name standing in for the empty entry name, so the unnamed entry survives a round trip
	/// through a DataTable; GetEntryName maps it back case-insensitively.
	/// </summary>
	protected const string DefaultColumnName = "(Default)";
	[NonSerialized] protected static Diagnostics.Log.Log Log = new Diagnostics.Log.Log();

///<summary>IProfile method you must implement</summary>
	public abstract ProfileId Id { get; }
	public abstract void SetValue(string section, string entry, object value);
	public abstract object GetValue(string section, string entry);
	public abstract void RemoveEntry(string section, string entry);
	public abstract string[] GetEntries(string section);
	public abstract void RemoveSection(string section);
	public abstract string[] GetSections();
	internal abstract IProfile Create(ProfileId id);

///<summary>Encoding used when exporting to text.</summary>
	public virtual Encoding Encoding { get { return Encoding.UTF8; } set {} }

///<summary>Buffering must not be required for any profile type. Simply dispose this object.
/// Buffering can be overloaded for those profiles for which it is beneficial.</summary>
	public virtual IDisposable Buffering { get { return new DummyBuffering(); } }

///<summary>
///	Return the profile's sibling for the specified principal, or this profile if it already
///	belongs to that principal. The sibling is created from this profile's id for the other principal.
///
///	You could for instance imagine how to export the complete Local Machine profiles of a user
/// account to text for backup:
///
///	<code>
///		IProfile source = ... create native LocalMachine profile.
///		IProfile target = ... create text profile for output (make sure the file isn't already locked!)
///
///		object o = source.Data;
///		target.Data = (DataSet)o;
///	</code>
/// </summary>
	public virtual IProfile AllUsers { get { return (Id.Principal == Principal.AllUsers) ? (IProfile)this : CreateSibling(Principal.AllUsers); } }
	/// <summary>
	/// Each of these returns this profile when its principal already matches; otherwise it returns
	/// a new profile from Create with the same product id under the other principal.
	/// </summary>
	public virtual IProfile DefaultUser { get { return (Id.Principal == Principal.DefaultUser) ? (IProfile)this : CreateSibling(Principal.DefaultUser); } }
	public virtual IProfile CurrentUser { get { return (Id.Principal == Principal.CurrentUser) ? (IProfile)this : CreateSibling(Principal.CurrentUser); } }
	public virtual IProfile LocalDefaultUser { get { return (Id.Principal == Principal.LocalDefaultUser) ? (IProfile)this : CreateSibling(Principal.LocalDefaultUser); } }
	public virtual IProfile LocalCurrentUser { get { return (Id.Principal == Principal.LocalCurrentUser) ? (IProfile)this : CreateSibling(Principal.LocalCurrentUser); } }
	public virtual IProfile LocalMachine { get { return (Id.Principal == Principal.LocalMachine) ? (IProfile)this : CreateSibling(Principal.LocalMachine); } }

#region Derived utility methods (you can use these)

/// <summary>Overloads to read value and return the specified default if the entry is missing.</summary>
	public virtual string GetValue(string section, string entry, string defaultValue)
	{
		// Null from the abstract GetValue means the entry is missing and yields the default; a
		// non-null value is converted, never replaced by the default.
		object obj = GetValue(section, entry);
		return (obj != null) ? obj.ToString() : defaultValue;
	}
	public virtual int GetValue(string section, string entry, int defaultValue)
	{
		object obj = GetValue(section, entry);
		// Convert.ToInt32 accepts numbers and numeric strings, so a stored "42" gives 42, while a
		// value that can't be converted throws rather than falling back to the default.
		return (obj != null) ? Convert.ToInt32(obj) : defaultValue;
	}
	public virtual long GetValue(string section, string entry, long defaultValue)
	{
		object obj = GetValue(section, entry);
		return (obj != null) ? Convert.ToInt64(obj) : defaultValue;
	}
	public virtual double GetValue(string section, string entry, double defaultValue)
	{
		object obj = GetValue(section, entry);
		return (obj != null) ? Convert.ToDouble(obj) : defaultValue;
	}
	public virtual bool GetValue(string section, string entry, bool defaultValue)
	{
		object obj = GetValue(section, entry);
		return (obj != null) ? Convert.ToBoolean(obj) : defaultValue;
	}

/// <summary>Sets or gets an object as binary typed value. The object must be marked [Serializable].</summary>
	public virtual void SetObject(string section, string entry, object value)
	{
		// A null object removes the entry, so a later GetObject returns its default.
		if(value != null)
			SetValue(section, entry, Serialize(value));
		else
			RemoveEntry(section, entry);
	}
	public virtual object GetObject(string section, string entry)
	{
		return GetObject(section, entry, null);
	}
	public virtual object GetObject(string section, string entry, object defaultObject)
	{
		object obj = GetValue(section, entry);
		if(obj != null)
		{
			try
			{
				return Deserialize(obj);
			}
			catch(Exception exc)
			{
				// An entry that can't be decoded is logged and removed, so the next read gets the
				// default without failing again.
				Log.Error(exc);
				RemoveEntry(section, entry);
			}
		}
		return defaultObject;
	}

/// <summary>Treats a profile section as a table with a single row for type checking and reusability.</summary>
	public virtual DataTable GetData(string section)
	{
		DataTable table = new DataTable(section);

		// Get the entries and define a table with one row and one column per entry.
		string[] entries = GetEntries(section);
		DataColumn[] columns = new DataColumn[entries.Length];
		object[] rowData = new object[entries.Length];
		for(int i = 0; i < entries.Length; ++i) {
			object value = GetValue(section, entries[i]);
			// Each column takes the runtime type of its stored value, and an empty entry name
			// becomes DefaultColumnName.
			columns[i] = new DataColumn(GetDataColumnName(entries[i]), value.GetType());
			rowData[i] = value;
		}

		// Build the table schema and data.
		table.Columns.AddRange(columns);
		// The single row holds the values in entry order, matching the column order.
		table.Rows.Add(rowData);

		return table;
	}

/// <summary>Uses a table as we got from GetData to set a single row into the section that is the table's name.</summary>
	public virtual void SetData(DataTable table) { SetData(table.TableName, table); }
	public virtual void SetData(string section, DataTable table)
	{
		DataRowCollection rows = table.Rows;
		// An empty table writes nothing; otherwise only the first row is used and any further rows
		// are ignored.
		if(rows.Count == 0) return;
		
		DataRow row = rows[0];
		foreach(DataColumn column in table.Columns) {
			// GetEntryName turns the DefaultColumnName column back into the empty entry.
			SetValue(section, GetEntryName(column), row[column]);
		}
	}

/// <summary>Return the totality of data in the profile. The Get method returns a DataSet named after
/// the profile id that contains one DataTable per section, each with one column per entry and one row
/// that is the data.
///
/// The Set accessor performs the inverse operation: each DataTable is written into the section that is
/// the table's name, using the first row for the entry values.</summary>
	public virtual DataSet Data
	{
		get
		{
			string[] sections = GetSections();
			// A null section list gives a null DataSet rather than an empty one.
			if(sections == null) return null;

			// The set is named after Id.ToString() and holds one table per section, in GetSections
			// order.
			DataSet set = new DataSet(Id.ToString());
			foreach(string section in sections) {
				set.Tables.Add(GetData(section));
			}
			return set;
		}
		set
		{
			// Each table is written under its own name; entries absent from the tables are left
			// untouched, since only SetValue is called.
			foreach(DataTable table in value.Tables) {
				SetData(table);
			}
		}
	}
#endregion

#region Derived utility methods (you could use these)
/// <summary>Return true only if entry in section exists.</summary>
	public virtual bool HasEntry(string section, string entry)
	{
		string[] entries = GetEntries(section);
		// Matches entry names exactly and case-sensitively via Array.IndexOf.
		return Array.IndexOf(entries, entry) >= 0;
	}

/// <summary>Return true only if section has entries.</summary>
	public virtual bool HasEntries(string section)
	{
		return GetEntries(section).Length > 0;
	}

/// <summary>Return true only if section exists.</summary>
	public virtual bool HasSection(string section)
	{
		string[] sections = GetSections();
		return Array.IndexOf(sections, section) >= 0;
	}

/// <summary>Find all the sections that begin with the <i>rootSection</i>.</summary>
	public virtual string[] GetSections(string rootSection)
	{
		string[] sections = GetSections();
		ArrayList foundSections = new ArrayList();
		foreach(string section in sections) {
			// IndexOf == 0 means the section starts with rootSection, so root "Pen" matches both
			// "Pen" and "Pen\Colors", and an empty root matches every section.
			if(section.IndexOf(rootSection) == 0)
				foundSections.Add(section);
		}
		return (string[])foundSections.ToArray(typeof(string));
	}

/// <summary>Clear the whole profile. You should remove all data in the profile and leave it ready
/// for new entries.</summary>
	public virtual void Clear()
	{
		// Removes the profile section by section through RemoveSection; FileProfile overrides this
		// to delete its file instead.
		string[] sections = GetSections();
		foreach(string section in sections) {
			RemoveSection(section);
		}
	}
#endregion

#region Protected methods (you can use these)

/// <summary>Does the work that IProfile's non-overloaded properties alias.</summary>
	protected virtual IProfile CreateSibling(Principal principal)
	{
		// ProfileId.CreateSibling keeps the product id and swaps the principal, and the subclass's
		// Create builds the profile.
		return Create(Id.CreateSibling(principal));
	}

/// <summary>Default methods for extracting an object into a serialized byte array string (i.e.
/// binary encoding into a string format) and decoding. Serialize an arbitrary object even when it
/// is a reference object. Subclasses may need to overload these methods.</summary>
	protected virtual object Serialize(object value)
	{
		// Turns the object into BinaryFormatter bytes, then into a hex string, so any profile that
		// stores strings can store objects; Deserialize reverses both steps and expects that
		// string.
		return ToString(BinarySerialize(value));
	}
	protected virtual object Deserialize(object value)
	{
		return BinaryDeserialize(ToBytes((string)value));
	}

/// <summary>Implementation that uses a <i>BinaryFormatter</i>.</summary>
	protected static byte[] BinarySerialize(object value)
	{
		System.IO.MemoryStream stream = new System.IO.MemoryStream();
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		formatter.Serialize(stream, value);
		return stream.GetBuffer();
	}
	protected static object BinaryDeserialize(byte[] buffer)
	{
		System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer);
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		return formatter.Deserialize(stream);
	}

/// <summary>Utility to encode binary into a string.</summary>
	protected static string ToString(byte[] bytes)
	{
		StringBuilder builder = new StringBuilder(2*bytes.Length);
		for(int i = 0; i < bytes.Length; ++i) {
			// Writes two uppercase hex digits per byte, so bytes {0x0A, 0xFF} give "0AFF".
			builder.Append(bytes[i].ToString("X2"));
		}
		return builder.ToString();
	}
	protected static byte[] ToBytes(string value)
	{
		// Reads pairs of hex digits, so "0AFF" yields {0x0A, 0xFF}; the length is halved with
		// truncation, so an odd trailing character is ignored.
		byte[] bytes = new byte[value.Length/2];
		for(int i = 0; i < bytes.Length; ++i) {
			bytes[i] = byte.Parse(value.Substring(i*2, 2), NumberStyles.HexNumber);
		}
		return bytes;
	}

/// <summary>
/// Utilities for converting between entry names and table column names so as we can export to DataSet for processing.
/// </summary>
	protected string GetDataColumnName(string entry)
	{
		// A null or empty entry name maps to DefaultColumnName.
		return (entry != null && entry.Length > 0) ? entry : DefaultColumnName;
	}
	protected string GetEntryName(DataColumn column)
	{
		string name = column.ColumnName;
		return (string.Compare(name, DefaultColumnName, true, CultureInfo.InvariantCulture) == 0) ? string.Empty : name;
	}
#endregion

#region Private classes
	class DummyBuffering : IDisposable
	{
		/// <summary>
		/// Holds nothing to release; it lets callers always wrap work in using(profile.Buffering),
		/// whether or not the profile buffers.
		/// </summary>
		public void Dispose() { GC.SuppressFinalize(this); }
	}
#endregion
}
}
