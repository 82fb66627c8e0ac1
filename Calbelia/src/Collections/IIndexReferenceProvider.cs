namespace Calbelia.Collections
{
	/// <summary>
	/// Provides facilities for the creation and management of indexes.
	/// </summary>
	public interface IIndexReferenceProvider
	{
		/// <summary>
		/// Resolves a string reference to the object that is indexed under it.
		/// </summary>
		object GetReferenceObject(string reference);
	}
}
