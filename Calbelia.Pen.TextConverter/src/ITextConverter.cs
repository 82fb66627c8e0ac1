using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.TextConverter
{
	/// <summary>
	/// Interface public de ma DLL
	/// </summary>
	public interface ITextConverter
	{
		/// <summary>
		/// Montre l'affichage principal.
		/// </summary>
		void Show();
		
		/// <summary>
		/// Montre l'affichage principal.
		/// </summary>
		void ShowDialog();
		
		void Hide();

		/// <summary>
		/// View.
		/// </summary>
		ITextConverterView View
		{
		    // The main view; Main runs it as the application's form.
		    get;
		}				
	}
}
