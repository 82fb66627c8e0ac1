namespace Calbelia.Pen.HandwritingRecognition
{
	/// <summary>
	/// Explicit values keep stored numbers mapping to the same style.
	/// </summary>
	public enum HandwritingStyleType
	{
		Icr = 0,
		Handprinted = 1,
		Cursive = 2,

		// Names the callers and config files use for the same styles.
		Isolated = Icr,
		Undefined = Icr,
		Handprint = Handprinted,
		Print = Handprinted,
		CursiveUpperCase = Handprinted
	}
}
