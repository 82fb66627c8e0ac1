namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// FileNamingMode represents the different naming convesions of the 
	/// iaf file.
	/// </summary>
	public enum FileNamingMode
	{
		/// <summary> Page Number/ New Page Date (page_1_2002-04-30.iaf)</summary>
		PageNumberAndDate = 0,

		/// <summary> Notebook name (tennis.iaf) </summary>
		Subject,

		/// <summary> Notebook name/ Page number (tennis_1.iaf) </summary>
		SubjectAndPageNumber,

		/// <summary> Notebook name/ New Notebook date (tennis_2002-04-30.iaf) </summary>
		SubjectAndDate,

		/// <summary> Untitled/ New Notebook date (Untitled_2002-04-30.iaf) </summary>
		UntitledAndDate
	}
}
