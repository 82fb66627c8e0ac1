namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// What a page command does to the document once executed or undone (GenericReversibleCommand):
	/// nothing, the edited page can no longer be synchronized with the pen, or only the document
	/// (its properties) is modified.
	/// </summary>
	public enum Effect
	{
		None,
		PageIsUnsynchronizable,
		DocumentIsModified
	}
}
