/*
 * Adds one combo box entry per language id, pairing the id as value with its localized name from
 * the ink resources as text.
 */
namespace Calbelia.Pen.HandwritingRecognition
{
	using System.Windows.Forms;
	
	using Calbelia.Pen.Ink.HandwrittenData;
	using Calbelia.UI.Extensions;
	
	public class LanguageComboBoxHelper :
		Calbelia.UI.Extensions.ComboBoxHelper
	{
		public LanguageComboBoxHelper( ComboBox comboBox ) :
			base(comboBox)
		{
		}

		public override void Fill(uint[] languages)
		{
			// With no combo box attached the call does nothing; otherwise entries are appended
			// after any already present.
			if( m_comboBox != null )
			{
				foreach( uint languageId in languages )
				{
					LanguageType language =  (LanguageType)languageId;
					string languageName =  Calbelia.Pen.Ink.HandwrittenData.Resources.GetString( language );
					
					ComboBoxItem cbi = new ComboBoxItem(
						(uint)language, languageName );
					
					m_comboBox.Items.Add( cbi );
				}
			}
		}
	}
}
