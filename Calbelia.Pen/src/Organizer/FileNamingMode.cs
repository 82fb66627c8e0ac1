namespace Calbelia.Pen.Organizer
{
	/// <summary>
	/// FileNamingMode represents the different naming convesions of the
	/// nba file.
	/// </summary>
	public enum FileNamingMode
	{
		/// <summary>
		/// DocumentName/ Page (tennis_1.nba) or (untitled_1.nba)
		/// </summary>
		DocNameAndPageNum = 0,

		/// <summary>
		/// DocumentName/Page/ New Date (tennis/1/2002-04-30.nba)
		/// </summary>
		DocNameAndPageNumAndDate,

		/// <summary>
		/// DocumentName/ New Date/ Page (tennis/2002-04-30/1.nba)
		/// </summary>
		DocNameAndDateAndPageNum,

		/// <summary>
		/// Page/ DocumentName (1/tennis.nba) or (1/untitled.nba)
		/// </summary>
		PageNumAndDocName,

		/// <summary>
		/// Page/ DocumentName/ New Date (1/tennis/2002-04-30.nba)
		/// </summary>
		PageNumAndDocNameAndDate
	}
}
