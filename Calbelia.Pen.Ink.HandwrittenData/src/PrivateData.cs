using System.Text;
using System.Xml;

using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.ExtensionInterface;
using Calbelia.Diagnostics.Log;
using Calbelia.Pen.Ink.Sdk;
using System;
using IPrivateData = Calbelia.Pen.Ink.Sdk.IPrivateData;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This class defines the critical elements of a IPrivateData, recogniseable by an owner id (IOwnerId/Key)
	/// and a string data.
	/// 
	/// Key:
	/// -Every Key comprises 3 substrings: "company::application::guid",
	///  separated by "::".
	///
	/// Data:
	/// -Must be XML compliant content, i.e. it must be well formed once enclosed in a root element.
	/// </summary>
	[Serializable()]
	internal sealed class PrivateData : AdaptableObject, IPrivateData, ICloneable
	{
		private static Log s_log = new Log();

        #region Static Constructors

        #region Static constructors
        /// <summary>
        /// Static constructor.
        /// </summary>
        static PrivateData()
		{
			IAdapterManager instAdapterManager = Platform.AdapterManager;
			IAdapterFactory adapterFactory = new PrivateDataAdapterFactory();
			instAdapterManager.RegisterAdapters(adapterFactory, typeof(PrivateData));
		}
		#endregion

		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public PrivateData() : base()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ownerId">OwnerId value of the private data.</param>
		/// <param name="data">String value of the private data.</param>
		public PrivateData(OwnerId ownerId, string data)
			: base()
		{
			// The owner id is stored before the XML check, so a failed check throws without a
			// partly built object being returned.
			Require.IsNotNull(ownerId, "ownerId");
			Require.IsNotNull(data, "data");

			this.OwnerId = ownerId;
			// The data is only checked as a fragment inside a synthetic root, so several top-level
			// elements or plain text are both accepted.
			if (!this.IsXmlCompliant(data))
			{
				throw new NotXmlCompliantPrivateDataException("PrivateData is not XML compliant");
			}

			m_data = data;
			// New private data always starts out not obsolete; the copy constructor carries the
			// flag over afterwards.
			Obsolete = false;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="companyName">Company part of the owner id</param>
		/// <param name="applicationId">Application part of the owner id</param>
		/// <param name="data">String value of the private data</param>
		/// <returns></returns>
		public PrivateData(string companyName, string applicationId, string data)
			: this(new OwnerId(companyName, applicationId), data)
		{ }

		/// <summary>
		/// Constructor from Private data.
		/// </summary>
		/// <param name="data">Private data from which to construct</param>
		public PrivateData(PrivateData data)
			: this(((OwnerId)data.OwnerId).Clone(), data.Data)
		{
			this.Obsolete = data.Obsolete;
		}
		#endregion
		#region Public members

		/// <summary>
		/// Make a deep clone of this instance
		/// </summary>
		/// <returns></returns>
		public PrivateData Clone()
		{
			return (PrivateData) ((ICloneable) this).Clone();
		}

		/// <summary>
		/// Overrides ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "PrivateData[" + Key + "] = '" + Data + "'";
		}
		#endregion
		#region ICloneable Members

		/// <summary>
		/// ICloneable implementation
		/// </summary>
		/// <returns>Deep clone of this instance</returns>
		object System.ICloneable.Clone()
		{
			return new PrivateData(this);
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Implementation of IPrivateData::OwnerId property.
		/// </summary>
		public IOwnerId OwnerId
		{
			get
			{
				return m_ownerId;
			}
			set
			{
				Require.IsNotNull(value, "OwnerId");
				// Any IOwnerId that is not an OwnerId makes this cast throw.
				m_ownerId = (OwnerId)value;
			}
		}

		/// <summary>
		/// Gets and sets the obsolete flag.
		/// </summary>
		/// <remarks>
		/// The Obsolete flag was a quick solution to implement instead of physically removing the PrivateData object.
		/// Ultimately, the Obsolete flag should disappear for the benefit of actual removal through
		/// IPrivateDataSet interface.
		/// </remarks>
		public bool Obsolete
		{
			get
			{
				return m_obsolete;
			}
			set
			{
				m_obsolete = value;
			}
		}

		/// <summary>
		/// Gets or sets the PrivateData value
		/// </summary>
		public string Data
		{
			get
			{
				return m_data;
			}
			set
			{
				// Data set through this property is checked for null only, not for XML compliance
				// as in the constructor.
				Require.IsNotNull(value, "Data");
				m_data = value;
			}
		}

		/// <summary>
		/// Gets unique identifier for this private data.
		/// this is a copy of OwnerId (which is the unique identifier).
		/// </summary>
		public string Key
		{
			get
			{
				return m_ownerId.ToString();
			}
		}
        
		#endregion

		#region Private methods

		/// <summary>
		/// Checks if the commented section is XML compliant.
		/// </summary>
		/// <param name="rawString">Commented section of a comment</param>
		/// <returns>Returns whether data is XML compliant.</returns>
		private bool IsXmlCompliant(string rawString)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, external entities and DTDs referenced by the data are not fetched
			// while it is parsed.
			doc.XmlResolver = null;

			// The data is wrapped in a root element so that fragments with several top-level nodes
			// still parse as one document.
			StringBuilder xml = new StringBuilder("<root>");
			xml.Append(rawString).Append("</root>");

			try
			{
				doc.LoadXml(xml.ToString());
			}
			catch (XmlException)
			{
				// Only XmlException is treated as non-compliant; any other exception reaches the
				// caller.
				return false;
			}
			return true;
		}
		#endregion
		#region Private attributes

		/// <summary>
		/// OwnerId of this private data
		/// </summary>
		private OwnerId m_ownerId;

		/// <summary>
		/// Data of this private object
		/// </summary>
		private string m_data;

		/// <summary>
		/// A flag that tells whether this privateData is obsolete.
		/// </summary>
		private bool m_obsolete;

		#endregion
	}
}
