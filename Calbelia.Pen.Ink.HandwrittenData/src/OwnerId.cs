using System;
using System.Text.RegularExpressions;
using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using System.Globalization;
using Calbelia.Pen.Ink.Sdk;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Summary description for OwnerId (Key).
	/// </summary>
	/// <remarks>
	/// Objects of this type are not designed to be inherited.
	/// </remarks>
	[Serializable()]
	internal sealed class OwnerId : IOwnerId, ICloneable
	{
		#region Constructors

		private OwnerId()
		{
			// field are set by constructor taking strings
		}

		/// <summary>
		/// Constructor used to initialise the company and application name
		/// A Guid is generated and appended to create an unque key
		/// </summary>
		public OwnerId(string company, string application)
			: this()
		{
			// Empty company or application names are refused because either one would leave a part
			// of the key empty, which CheckKeyFormat rejects.
			Require.IsNotEmpty(company, "company");
			Require.IsNotEmpty(application, "application");

			Company = company;
			Application = application;
			// Each new owner id gets a fresh guid, so two owners with the same company and
			// application still get different keys.
			m_guid = System.Guid.NewGuid().ToString();
		}

		/// <summary>
		/// Constructor from an owner id string
		/// </summary>
		/// <param name="ownerIdString">OnerId build from company::application::guid</param>
		public OwnerId(string ownerIdString)
		{
			// Splitting on the characters of "::" turns each separator into an empty entry. For
			// example "a::b::g" gives ["a","","b","","g"], so the parts are at indexes 0, 2 and 4.
			// Fewer than 5 parts throw on indexing.
			string[] parts = ownerIdString.Split(_separator.ToCharArray());
			Company = parts[0];
			Application = parts[2];
			m_guid = parts[4];
		}

		/// <summary>
		/// Constructor from another OwnerId
		/// </summary>
		/// <param name="ownerId">OwnerId to copy from</param>
		public OwnerId(OwnerId ownerId)
		{
			Company = ownerId.Company;
			Application = ownerId.Application;
			this.m_guid = ownerId.Guid;
		}
		#endregion

		#region Public members
		/// <summary>
		/// Make a deep Clone of this instance
		/// </summary>
		public OwnerId Clone()
		{
			return (OwnerId)((ICloneable)this).Clone();
		}

		#region ICloneable Members
		/// <summary>
		/// ICloneable implementation
		/// </summary>
		/// <returns>The deep copy of instance</returns>
		object System.ICloneable.Clone()
		{
			return new OwnerId(this);
		}
		#endregion
		#endregion

		#region Public properties
		/// <summary>
		/// Gets or sets the company name
		/// 
		/// Remark : We'll store everything in lower case.
		///		If myString!=myString.ToLower(), then we'll set myString=myString.ToLower().
		/// </summary>
		public string Company
		{
			get
			{
				return m_company;
			}
			set
			{
				// Values are stored in invariant lower case so keys compare the same whatever the
				// casing of the input. A null value throws.
				m_company = value.ToLower(CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Gets or sets the Application
		/// 
		/// Remark : We'll store everything in lower case.
		///		If myString!=myString.ToLower(), then we'll set myString=myString.ToLower().
		/// </summary>
		public string Application
		{
			get
			{
				return m_application;
			}
			set
			{
				m_application = value.ToLower(CultureInfo.InvariantCulture);
			}
		}
		/// <summary>
		/// Gets the Guid
		/// </summary>
		public string Guid
		{
			get
			{
				return m_guid;
			}
		}
		#endregion


		#region Object overrides
		/// <summary>
		/// Merges fields to as many the Key
		/// </summary>
		/// <returns>merging string</returns>
		public override string ToString()
		{
			// The key is company::application::guid, the format that the string constructor and
			// CheckKeyFormat expect.
			return Company + _separator + Application + _separator + Guid;
		}
		#endregion


		#region Public SDK properties
		/// <summary>
		/// Gets the key corresponding to this OwnerId
		/// </summary>
		public string Key
		{
			get
			{
				return ToString();
			}
		}

		/// <summary>
		/// Gets the Application Id
		/// </summary>
		public string ApplicationId
		{
			get
			{
				return Company + _separator + Application;
			}
		}
		#endregion

		#region Public Static methods
		/// <summary>
		/// Checks the format of an owner id key
		/// </summary>
		/// <param name="key">Key is the owner id and is composed of company::application::guid</param>
		public static void CheckKeyFormat(string key)
		{
			Require.IsNotEmpty(key, _invalidKeyFormatErrorMessage);

			string[] substring = key.Split(_separator.ToCharArray());

			// Splitting on ':' must give exactly five parts, with empty parts 1 and 3 between the
			// three values; a single ':' or a third "::" fails here.
			Require.AreEqual(5, substring.Length, _invalidKeyFormatErrorMessage);
			Require.IsNotEmpty(substring[0], _invalidKeyFormatErrorMessage);		//Company
			Require.IsEmpty(substring[1], _invalidKeyFormatErrorMessage);			//Separator
			Require.IsNotEmpty(substring[2], _invalidKeyFormatErrorMessage);		//Application
			Require.IsEmpty(substring[3], _invalidKeyFormatErrorMessage);			//Separator
			Require.IsNotEmpty(substring[4], _invalidKeyFormatErrorMessage);		//Guid

			// This pattern has no anchors, so the guid part only has to contain a guid-shaped run
			// and may carry other text around it.
			Require.IsTrue(Regex.IsMatch(substring[4], @"[0-9A-F]{8}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{12}", RegexOptions.IgnoreCase));
		}
		#endregion

		#region Private fields
		/// <summary>
		/// Message used for invalid key
		/// </summary>
		private const string _invalidKeyFormatErrorMessage = "The key has an invalid format. The correct format is: <company>::<application>::<guid>";

		/// <summary>
		/// Separator used to separate fields
		/// </summary>
		private const string _separator = "::";

		/// <summary>
		/// Field containing the company name.
		/// </summary>
		private string m_company;

		/// <summary>
		/// Field containing the application name.
		/// </summary>
		private string m_application;

		/// <summary>
		/// Field containing the guid.
		/// </summary>
		private string m_guid;

		#endregion
	}

}
