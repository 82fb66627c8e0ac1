namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// This interface declares the accept method for concrete visitable class object.
	/// It can be used each time a Visitor Pattern is needed over composite structure nodes.
	/// </summary>
	public interface IVisitable
	{
		/// <summary>
		/// Accepts the visitors and delegate its action to each visitor visit methods.
		/// </summary>
		void Accept(IRepositoryItemVisitor visitor);
	}
}
