using System.Windows.Forms;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Define the text editor.
	/// </summary>
	public interface ITextEditor
	{
		string Title
		{
			get;
			
			set;
		}

		TextBoxBase TextBox
		{
			get;
		}

		/// <summary>
		/// Kept apart from TextBox, so the caret can belong to a different control.
		/// </summary>
		Control CaretControl
		{
			get;
		}

		string Text
		{
			get;

			set;
		}
	}
}
