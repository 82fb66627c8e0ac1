using System;

namespace Calbelia.Collections
{
	/// <summary>
	/// Names used for the XML serialization of an index.
	/// </summary>
	class Constants
	{
		/// <summary>
		/// The empty namespace places index elements and attributes in no XML namespace.
		/// </summary>
		public const string NameSpace			= "";
		public const string IndexElementName	= "Index";
		public const string EntryElementName	= "Entry";
		public const string ReferenceElementName= "Reference";
		public const string IdAttributeName		= "Id";
		public const string ValueAttributeName	= "Value";

		/// <summary>
		/// Id and Value given by the parameterless constructors until XmlSerializer sets the real
		/// attribute.
		/// </summary>
		public const string Unknown				= "Unknown";
	}
}
