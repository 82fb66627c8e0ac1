/*
 * Supplies hash codes for remote objects by asking each object once through
 * IRemoteObject.GetRemoteHashCode. The table is keyed by the proxy instance. Every object passed
 * in must implement IRemoteObject, or the cast fails.
 */
using System;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Calbelia.Runtime.Remoting
{
	public class RemoteHashCodeProvider : IHashCodeProvider
	{
		#region Implementation of IHashCodeProvider
		public int GetHashCode(object obj)
		{
			// Asked once for each proxy and kept: a remote object's hash code does not change, and a
			// sender's Disposed event comes when it no longer answers, yet its tables must find it.
			return (int)m_hashCodes.GetValue(obj, delegate(object remoteObject) { return ((IRemoteObject)remoteObject).GetRemoteHashCode(); });
		}
		#endregion

		/// <summary>
		/// A ConditionalWeakTable holds its keys weakly, so caching a hash code does not keep a
		/// proxy alive. Each value is computed once per key.
		/// </summary>
		private static readonly ConditionalWeakTable<object, object> m_hashCodes = new ConditionalWeakTable<object, object>();

		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
	}
}
