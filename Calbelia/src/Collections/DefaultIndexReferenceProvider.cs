namespace Calbelia.Collections
{
	/// <summary>
	/// Reference provider that returns the reference string itself.
	/// </summary>
	class DefaultIndexReferenceProvider : IIndexReferenceProvider
	{
		/// <summary>
		/// Load relies on this provider: each stored reference string becomes the reference object
		/// unchanged.
		/// </summary>
		public object GetReferenceObject( string reference )
		{
			return reference;
		}
	}
}
