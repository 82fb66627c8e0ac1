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
        textMatcher = 11,

		// Names the callers use for the same content; config files keep the lowercase names.
		Text = text,
		Cursive = text,
		Date = date,
		Time = time,
		Email = emailAddress,
		EmailList = emailAddressList,
		Digits = number,
		Numeric = number,
		Numerical = number,
		TextLowerCase = tag,
		None = free,
		Separator = separator,
		OneChar = oneChar
	}
}
