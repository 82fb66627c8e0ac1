/*
 * SenderId names the source of a notification by a type string plus an id object, and compares by
 * value across both parts. SenderType holds the string constants used for that type part. Both are
 * Serializable.
 */
using System;

namespace Calbelia.FileSystem.AccessManager
{
	[Serializable()]
	public class SenderId
	{
		readonly string	m_senderType;
		readonly object	m_id;
		
		/// <summary>
		/// Defaults to an empty type and a boxed int 0. Two default instances are therefore equal,
		/// because Int32.Equals compares values.
		/// </summary>
		public SenderId() : this("", 0) {}
		public SenderId(string senderType, object id)
		{
			m_senderType = senderType;
			m_id = id;
		}

		public string SenderType { get{return m_senderType;} }

		public object Id { get{return m_id;} }

		public override string ToString()
		{
			return string.Format("{0}:{1}", SenderType.ToString(), Id.ToString());
		}


		#region equality and comparing implementations
		public override bool Equals(object obj)
		{
			if((obj is SenderId) == false)
				return false;

			SenderId t = obj as SenderId;
			return	this.SenderType.Equals(t.SenderType) && 
					this.Id.Equals(t.Id);
		}

		/// <summary>
		/// Same test as the object overload, but a null argument returns false.
		/// </summary>
		public bool Equals(SenderId obj)
		{
			if(Object.ReferenceEquals(obj, null))
				return false;

			return	this.SenderType.Equals(obj.SenderType) && 
					this.Id.Equals(obj.Id);
		}

		public static bool operator == (SenderId obj1, SenderId obj2) 
		{
			// Two null references are equal, and null never equals an instance. Other cases defer
			// to Equals(SenderId).
			if (Object.ReferenceEquals(obj1, null))
			{
				return Object.ReferenceEquals(obj2, null);
			}
			return obj1.Equals (obj2);
		}

		public static bool operator != (SenderId obj1, SenderId obj2) 
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// XOR of the two hashes keeps equal ids hashing alike. A null part counts as 0.
			int typeHash = SenderType == null ? 0 : SenderType.GetHashCode();
			int idHash = Id == null ? 0 : Id.GetHashCode();
			return typeHash ^ idHash;
		}
		#endregion
	}

	[Serializable()]
	public class SenderType
	{
		public const string Empty = "";
		public const string FileWatcher = "FileWatcher";
	}
}
