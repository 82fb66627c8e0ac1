using System;

namespace Calbelia.Configuration
{	
	/// <summary>
	///	This interfaces encapsulates the access to a set of configuration keys
	/// that is common to all application runtimes (Trainer/Learner).
	/// </summary>
	public interface IConfiguration
	{
		/// <summary>
		/// Both Contains and ContainsKey exist. Which one matches values and which matches keys is
		/// left to the implementation.
		/// </summary>
		bool Contains(string keyPath);
		bool ContainsKey(string keyPath);

		/// <summary>
		/// Each getter returns the supplied default when the key is absent, so callers pass their
		/// own fallback.
		/// </summary>
		object GetObject(string keyPath, object defaultValue);
		String GetString(string keyPath, String defaultValue);
		bool GetBoolean(string keyPath, bool defaultValue);
		int GetInteger(string keyPath, int defaultValue);
		double GetDouble(string keyPath, double defaultValue);

		void SetObject(string keyPath, object val);
		void SetString(string keyPath, String val);
		void SetBoolean(string keyPath, bool val);
		void SetInteger(string keyPath, int val);
		void SetDouble(string keyPath, double val);
		
		/// <summary>
		/// Remove and RemoveValue are separate operations, and their exact scope is defined by the
		/// implementation.
		/// </summary>
		void Remove(string keyPath);
		void RemoveValue(string keyPath);
		/// <summary>
		/// Rename moves the key, while Copy leaves the original in place.
		/// </summary>
		void Rename(string originalKeyPath, string targetKeyPath);
		void Copy(string originalKeyPath, string targetKeyPath);
		string[] GetValueNames(string keyPath);
		string[] GetSubKeyNames(string keyPath);
	}
}
