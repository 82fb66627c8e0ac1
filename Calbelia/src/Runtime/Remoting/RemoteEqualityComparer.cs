/*
 * Tests equality with each object's own Equals but hashes through IRemoteObject.GetRemoteHashCode,
 * so keys in hashed collections using this comparer must implement IRemoteObject.
 */
using System;
using System.Collections;
using Calbelia.Diagnostics.Log;

namespace Calbelia.Runtime.Remoting
{
	/// <summary>Provides a test of remote bridge object equality.</summary>
	public class RemoteEqualityComparer : IEqualityComparer
	{
		bool IEqualityComparer.Equals(object x, object y)
		{
			return (x.Equals(y));
		}
		int IEqualityComparer.GetHashCode(object obj)
		{
			return (obj as IRemoteObject).GetRemoteHashCode();
		}
		[NonSerialized] private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
	}
}
