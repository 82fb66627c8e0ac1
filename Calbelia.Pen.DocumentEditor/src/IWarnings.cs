using System.Windows.Forms;

namespace Calbelia.Pen.DocumentEditor
{
	/// <summary>
	/// The dialog warning that the open file was changed outside the editor (WarningFileChanged):
	/// SaveAs tells whether the user keeps the edited version under another name or reloads.
	/// </summary>
	public interface IWarningFileChanged
	{
		string Message	{get; set;}
		bool SaveAs		{get; set;}
		DialogResult ShowDialog(IWin32Window owner);
	}

	/// <summary>
	/// The dialog warning that the open file was deleted or moved (WarningFileDeleted): SaveAs
	/// tells whether the user saves the document under another name.
	/// </summary>
	public interface IWarningFileDeleted
	{
		string Message	{get; set;}
		bool SaveAs		{get; set;}
		DialogResult ShowDialog(IWin32Window owner);
	}

	/// <summary>
	/// The dialog warning, before a save, that pages were edited (WarningPagesModified): OK saves
	/// over the file; Cancel either chooses to save under another name (SaveAs) or gives up.
	/// </summary>
	public interface IWarningPagesModified
	{
		bool SaveAs		{get; set;}
		DialogResult ShowDialog(IWin32Window owner);
	}
}
