using System;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics;
using System.Collections;

namespace Calbelia.Runtime.Remoting
{
	public class RemoteHashCodeProvider : IHashCodeProvider
	{
		#region Implementation of IHashCodeProvider
		public int GetHashCode(object obj)
		{
			return ((IRemoteObject)obj).GetRemoteHashCode();
		}
		#endregion

		[NonSerialized]
		private static Calbelia.Diagnostics.Log.Log Log = new Calbelia.Diagnostics.Log.Log();
	}
}
