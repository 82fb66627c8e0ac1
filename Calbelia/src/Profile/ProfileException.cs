using System;
using System.Runtime.Serialization;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Profile
{
	/// <summary>
	/// Thrown when a profile cannot be identified or reached (for instance a profile id without
	/// the product it needs).
	/// </summary>
	[Serializable]
	public class ProfileException : DesignByContractException
	{
		public ProfileException()
		{
		}

		public ProfileException(string message) : base(message)
		{
		}

		public ProfileException(string message, Exception inner) : base(message, inner)
		{
		}

		protected ProfileException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
