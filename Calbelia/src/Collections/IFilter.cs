namespace Calbelia.Collections
{
	/// <summary>
	/// When implemented by a class, enables a items filter.
	/// </summary>
	public interface IFilter
	{
		/// <summary>
		/// Filters a given item.
		/// </summary>
		/// <param name="item">The item to be filtered.</param>
		/// <returns>true if the item can pass the filter; otherwise, false.</returns>
		bool Filter(object item);
	}
}
