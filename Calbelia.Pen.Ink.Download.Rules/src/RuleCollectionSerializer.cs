#region Using Directives

using System;

using System.IO;
using System.Xml.Serialization;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.Diagnostics.Log;

#endregion

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Serializer for rule collection
	/// </summary>
	public class RuleCollectionSerializer
	{
		#region Fields
		private static Log Log = new Log();
		/// <summary>
		/// One serializer built for the type and shared by all calls.
		/// </summary>
		private static XmlSerializer m_serializer = new XmlSerializer( typeof( RuleCollection ) );
		#endregion

		#region Constructors
		static RuleCollectionSerializer()
		{
		}

		/// <summary>
		/// Protected constructor
		/// </summary>
		protected RuleCollectionSerializer()
		{
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Saves a collection of rules to file
		/// </summary>
		/// <param name="ruleCollection"></param>
		/// <param name="fileName"></param>
		public static void Save( RuleCollection ruleCollection, string fileName )
		{
			Require.IsNotNull( ruleCollection, "ruleCollection" );
			Require.IsNotEmpty( fileName, "fileName" );

			// Working with a file
			StreamWriter writer = null;

			try
			{
				// StreamWriter overwrites any existing file at this path.
				writer = new StreamWriter( fileName );
				m_serializer.Serialize( writer, ruleCollection );
			}
			catch( Exception e )
			{
				// Message says "load" though this is the save path.
				Log.Error( String.Format( "Could not load RuleCollection from file : '{0}', reason : '{1}'", fileName, e.Message ) );
			}
			finally
			{
				if( writer != null )
				{
					writer.Close();
				}
			}
		}

		/// <summary>
		/// Load a collection of rules from file
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns>null if collection could not be loaded</returns>
		public static RuleCollection Load( string fileName )
		{
			Require.IsNotEmpty( fileName, "fileName" );

			// Working with a file
			FileStream reader = null;

			RuleCollection ruleCollection = null;

			try
			{
				reader = new FileStream( fileName, FileMode.Open, FileAccess.Read, FileShare.Read );

				// Any read or parse failure yields null rather than an exception.
				ruleCollection = (RuleCollection)m_serializer.Deserialize( reader );
			}
			catch( Exception e )
			{
				Log.Error( String.Format( "Could not load RuleCollection from file : '{0}', reason : '{1}'", fileName, e.Message ) );
			}
			finally
			{
				if( reader != null )
				{
					reader.Close();
				}
			}

			return ruleCollection;
		}
		#endregion
	}
}
