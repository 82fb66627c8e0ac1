/*
 * Keeps private data entries in a Hashtable keyed by each entry's Key, with each entry owned by a
 * company and application. Add, Update and Remove check through contract calls that the key is
 * absent or present before touching the table. GetSubSet picks entries by application id into a
 * new set that shares the same entry objects, and RemoveSubSet uses that set as a snapshot to
 * delete from this one. Clone copies every entry, and a static constructor registers the set's
 * adapter factory with the platform.
 */
using System;
using System.Collections;
using System.Globalization;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.Log;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	// ****************************************************************************************
	/// <summary/>
	[Serializable]
	internal sealed class PrivateDataSet : AdaptableObject, IPrivateDataSet
	{
		// ************************************************************************************
		// * Ctor / Initialization
		// ************************************************************************************
		#region Ctor / Initialization
		private const int InitialCapacity = 5;

		/// <summary>
		/// Runs once, before first use of the type, so adapters for PrivateDataSet are registered
		/// before any instance can be adapted.
		/// </summary>
		static PrivateDataSet()
		{
			// Core objects
			IAdapterManager manager = Platform.AdapterManager;
			IAdapterFactory factory = new PrivateDataSetAdapterFactory();

			manager.RegisterAdapters( factory, typeof (PrivateDataSet));
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public PrivateDataSet()
		{
			m_privateDataSet = new Hashtable(InitialCapacity);
		}
		#endregion Ctor / Initialization

		// ************************************************************************************
		// * Properties
		// ************************************************************************************
		#region Properties

		/// <summary/>
		public PrivateDataSet Clone()
		{
			return (PrivateDataSet) ((ICloneable)this).Clone();
		}

		/// <summary/>
		object ICloneable.Clone()
		{
			PrivateDataSet newInstance = new PrivateDataSet();
			// Replaces the table built by the constructor with one sized to the current entry
			// count.
			newInstance.m_privateDataSet = new Hashtable(Count);

			foreach (string strKey in PrivateSet.Keys)
			{
				// Each stored value must be a PrivateData, or the cast throws; the copy holds
				// clones, so changing it leaves this set unchanged.
				newInstance.Add(((PrivateData)PrivateSet[strKey]).Clone());
			}
			return newInstance;
		}

		// ************************************************************************************
		/// <summary/>
		public int Count 
		{ 
			get { return PrivateSet.Count; }
		}

		// ************************************************************************************
		/// <summary/>
		public IPrivateData this [string key]
		{
			get 
			{
				// The key is lower-cased with the invariant culture after the format check, so
				// "Abc" and "abc" reach the same slot.
				OwnerId.CheckKeyFormat(key);
				return (IPrivateData)PrivateSet[key.ToLower(CultureInfo.InvariantCulture)]; 
			}
			set 
			{ 
				Require.IsNotNull(value);
				OwnerId.CheckKeyFormat(key);
				PrivateSet[key.ToLower(CultureInfo.InvariantCulture)] = value;
			}
		}
		#endregion Properties

		// ************************************************************************************
		// * Methods
		// ************************************************************************************
		#region Operators 
		
		// ************************************************************************************
		/// <summary/>
		public IPrivateDataSet GetSubSet(string company, string application)
		{
			OwnerId ownerId = new OwnerId(company, application);
			PrivateDataSet subSet = new PrivateDataSet();
			IPrivateData privateData;

			// The returned set holds the same entry objects, not copies, so changes made through
			// it show up here.
			foreach (string key in PrivateSet.Keys)
			{
				privateData = (IPrivateData)PrivateSet[key];
				// ApplicationId is company::application, so entries of the same application under
				// another company are left out.
				if (privateData.OwnerId.ApplicationId.Equals(ownerId.ApplicationId))
				{
					subSet.Add(privateData);
				}
			}

			return subSet;
		}

		// ************************************************************************************
		/// <summary/>
		public void SetObsolete()
		{
			// Only a property of each value changes, so the table is not altered while it is being
			// enumerated.
			foreach (IPrivateData privateData in this)
			{
				privateData.Obsolete = true;
			}
		}

		// ************************************************************************************
		/// <summary/>
		public void Add(IPrivateData privateData)
		{
			Require.IsNotNull(privateData, "privateData");
			// hashtable prevents duplicate key.
			Require.IsFalse(PrivateSet.Contains(privateData.Key));
			PrivateSet.Add(privateData.Key, privateData);
		}

	
		// ************************************************************************************
		/// <summary/>
		public string Add(string company, string application, string data)
		{
			Require.IsNotEmpty(company, "company");
			Require.IsNotEmpty(application, "application");
			Require.IsNotNull(data, "data");

			OwnerId ownerId = new OwnerId(company, application);
			PrivateData privateData = new PrivateData(ownerId, data);
			// Goes through Add(IPrivateData), so the same duplicate-key check applies.
			this.Add(privateData);

			// The returned key is the one Update and Remove(string) expect.
			return ownerId.Key;
		}

		// ************************************************************************************
		/// <summary/>
		public void Update(string key, string data)
		{
			OwnerId.CheckKeyFormat(key);
			// Update only changes an existing entry; it never adds one.
			Require.IsTrue(PrivateSet.Contains(key));
			Require.IsNotNull(data, "data");

			IPrivateData privateData = (IPrivateData)PrivateSet[key];
			// The stored object is changed in place, so any set that shares it, such as one from
			// GetSubSet, sees the new data.
			privateData.Data = data;
		}

		// ************************************************************************************
		/// <summary/>
		public void Remove(IPrivateData privateData)
		{
			Require.IsNotNull(privateData, "privateData");
			Remove(privateData.Key);
		}

		// ************************************************************************************
		/// <summary/>
		public void Remove(string key)
		{
			Require.IsNotEmpty(key, "key");
			Require.IsTrue(PrivateSet.Contains(key));
			PrivateSet.Remove(key);
		}

		// ************************************************************************************
		/// <summary/>
		public void RemoveSubSet(string company, string application)
		{
			Require.IsNotEmpty(company, "company");
			Require.IsNotEmpty(application, "application");
			// Matches are gathered first into a separate set, so this table is never changed while
			// it is being enumerated.
			IPrivateDataSet subSet = GetSubSet(company, application);

			foreach (IPrivateData privateData in subSet)
			{
				Remove(privateData);	
			}
		}

		// ************************************************************************************
		/// <summary/>
		public void Clear()
		{
			PrivateSet.Clear();
		}
		#endregion Operators
		
		// ************************************************************************************
		// * Member Data / Accessor
		// ************************************************************************************
		#region Member Data
		/// <summary/>
		private Hashtable PrivateSet
		{
			get { return m_privateDataSet; }
		}

		private Hashtable m_privateDataSet;
		#endregion Member Data



		
		//*************************************************************************************
		#region IEnumerable Implementation
		/// <summary/>
		public IEnumerator GetEnumerator()
		{
			// Enumerates the values in hashtable order, which does not follow insertion order.
			return PrivateSet.Values.GetEnumerator();
		}
		#endregion IEnumerable Implementation
	}
}
