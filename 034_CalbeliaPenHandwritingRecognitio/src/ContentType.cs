namespace Calbelia.Pen.HandwritingRecognition
{
	/// <summary>
	/// Numeric values are fixed explicitly; keep them stable where they are stored or exchanged as
	/// numbers.
	/// </summary>
	public enum ContentType
	{
		text		= 0,
		date		= 1,
		time		= 2,
		emailAddress= 3,
		emailAddressList= 4,
		number		= 5,
		tag			= 6,
		free		= 7,
		separator	= 8,
		oneChar		= 9,
		drawing		= 10,
        textMatcher = 11
	}
}
