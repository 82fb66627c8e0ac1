#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Base of the errors raised while managing or applying download rules.
	/// </summary>
	[Serializable]
	public class DownloadRuleException : ApplicationException
	{
		public DownloadRuleException( string message ) : base( message )
		{
		}

		protected DownloadRuleException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
	}

	/// <summary>
	/// A rule with the same activity is already in the collection.
	/// </summary>
	[Serializable]
	public class DuplicatedRuleException : DownloadRuleException
	{
		public DuplicatedRuleException( string message ) : base( message )
		{
		}

		protected DuplicatedRuleException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
	}

	/// <summary>
	/// No rule with the given activity is in the collection.
	/// </summary>
	[Serializable]
	public class NoRuleException : DownloadRuleException
	{
		public NoRuleException( string message ) : base( message )
		{
		}

		protected NoRuleException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
	}

	/// <summary>
	/// The rule cannot be performed (its action was invalidated).
	/// </summary>
	[Serializable]
	public class InvalidRuleException : DownloadRuleException
	{
		public InvalidRuleException( string message ) : base( message )
		{
		}

		protected InvalidRuleException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
	}

	/// <summary>
	/// The document's LSS is not final, so no rule applies to it.
	/// </summary>
	[Serializable]
	public class DocumentNotDoneException : DownloadRuleException
	{
		public DocumentNotDoneException( string documentName )
			: base( string.Format( "Document '{0}' is not done", documentName ) )
		{
		}

		protected DocumentNotDoneException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
	}

	/// <summary>
	/// The document has more than one page, so no rule applies to it.
	/// </summary>
	[Serializable]
	public class DocumentNotSinglePageException : DownloadRuleException
	{
		public DocumentNotSinglePageException( string documentName )
			: base( string.Format( "Document '{0}' has more than one page", documentName ) )
		{
		}

		protected DocumentNotSinglePageException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
	}
}
