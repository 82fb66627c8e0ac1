using System;
using System.Xml;
using System.Xml.Schema;

namespace Calbelia.Xml {
	/// <summary>
	/// Validates XML documents against a set of schemas, stopping at the first error and keeping
	/// its message.
	/// </summary>
	public class Validator {
		XmlSchemaCollection m_schemas;
		bool m_isValid;
		string m_message;

		public Validator()
		{
			m_schemas = new XmlSchemaCollection();
			m_isValid = false;
			m_message = null;
		}

		/// <summary>
		/// Gets a collection of the schemas that have been added to the current instance of the <see cref="XmlValidatingReader"/> class.
		/// </summary>
		/// <value> An <see cref="XmlSchemaCollection"/> object that contains the schemas for validation.
		///         The default is an empty schema collection.</value>
		public XmlSchemaCollection Schemas { get { return m_schemas; } }

		/// <summary>
		/// Is the instance in a valid .xml file</summary>
		/// <value>Set to true when a validation starts and to false when a validation error occurs.
		/// It is false until a validation has been run</value>
		public bool IsValid { get { return m_isValid; } }

		/// <summary>
		/// Gets the error message that was returned by an invalid .xml file</summary>
		public string Message { get { return m_message; } }

		/// <summary>
		/// Add the schema to all schemas to validate on
		/// </summary>
		/// <param name="ns">The target namespace associated with the schema
		///      location or nul.</param>
		/// <param name="uri">The URI string used to identify the schema or null.
		///     If <c>null</c> the uri will be obtained from the XmlSchema.SourceUri
		///     property specified in the XmlSchema</param>
		public void AddSchema(string ns, string uri) { m_schemas.Add( ns, uri ); }
		public void AddSchema(string ns, XmlReader reader) { m_schemas.Add( ns, reader); }
		public void AddSchema(XmlSchema schema) { m_schemas.Add( schema ); }
		public void AddSchema( XmlSchemaCollection schemas ) { m_schemas.Add( schemas ); }

		/// <summary>
		/// Clears the schemas collection
		/// </summary>
		public void ClearSchemas() { m_schemas = null; m_schemas = new XmlSchemaCollection(); }

		/// <summary>
		/// Validates the xml file from the input url File name
		/// </summary>
		/// <param name="url">the filename or webpage url of the xml file to validate</param>
		/// <returns>returns whether or not the xml file is valid against the current schemas</returns>
		public bool Validate(string url)
		{

			return Validate(new XmlTextReader(url) ,true );
		}

		/// <summary>
		/// Validates an .xml stream based on the inputted XmlTextReader and all schemas added to the schema collection
		/// </summary>
		/// <param name="reader">The input XmlTextReader</param>
		/// <returns>returns true only of Validation completes successfuly</returns>  
		public bool Validate(XmlTextReader reader)
		{			
			return Validate(reader, true);
		}
		/// <summary>
		/// Validates an .xml stream based on the inputted XmlTextReader and all schemas added to the schema collection
		/// </summary>
		/// <param name="reader">The input XmlTextReader</param>
		/// <param name="closeStream">closes the instream of the XmlTextReader if true.</param>
		/// <returns>returns true only of Validation completes successfuly</returns>  
		public bool Validate(XmlTextReader reader, bool closeStream)
		{			
			//restart the message
			m_message = null;

			
			// Early out if no schemas supplied 
			if (m_schemas.Count == 0)
			{
				// With no schemas every document passes; Message is set to tell callers no check
				// was made, while IsValid keeps its previous value.
				m_message = "No validator";
				return true;
			}

			XmlValidatingReader vr = null;

			// Create a validationg reader around the supplied reader 
			try
			{
				// Set before validation starts; the event handler and the catch clear it on the
				// first error.
				m_isValid = true;	// assume valid until otherwise proven
				vr = new XmlValidatingReader(reader);
				// A null resolver stops the reader from fetching external DTDs or schemas named
				// inside the document.
				vr.XmlResolver = null;

				// add in schemas and wire up events 
				vr.Schemas.Add( m_schemas );
				vr.ValidationType = ValidationType.Schema;
				// The handler must be attached before the first Read, or validation errors raise
				// exceptions instead of clearing m_isValid.
				vr.ValidationEventHandler += new ValidationEventHandler( OnValidationError );

				// Mechanism to validate the xml input 
				do {} while (vr.Read() && m_isValid);			// exit after first error
			}
			catch( Exception e )
			{
				// Malformed XML and reader failures end here, reported the same way as schema
				// errors.
				m_isValid = false;				// fail on the first error
				m_message = e.Message;
			}
			finally 
			{
				if ( vr != null ) {
					// When closeStream is false the caller still owns the reader and its stream
					// and must close them.
					if ( closeStream ) vr.Close();
				}
			}

			// indicate result 
			return m_isValid;
		}

		/// <summary>
		///  Xml validationg event handler for XmlValidatingReader.ValidationEventHandler
		/// </summary>
		/// <param name="sender"> The sender</param>
		/// <param name="e">The Xml validation error args</param>
		private void OnValidationError(Object sender, ValidationEventArgs  e)
		{
			// Only the latest message is kept; the read loop stops after this call, so it is
			// normally the first error.
			m_isValid = false;
			m_message = e.Message;
		}
}
}
