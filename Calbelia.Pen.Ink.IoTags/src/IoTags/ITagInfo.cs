using Calbelia.ExtensionInterface;

using Calbelia.Pen.ApplicationsConfiguration.Export;

namespace Calbelia.Pen.Ink.IoTags {
	/// <summary>
	/// Tag found by TagAnalyzer.
	/// </summary>
	public interface ITagInfo : IAdaptable {


		/// <summary>
		/// Recognize the header to completion.
		/// </summary>
		void RecognizeHeader();

		/// <summary>
		/// Recognize the body to completion.
		/// </summary>
		void RecognizeBody();

		/// <summary>
		/// Process the information.
		/// </summary>
		void Process(ExportPreferences exportPreferences);


		/// <summary>
		/// ID of the PlugIn action associated with the tag.
		/// </summary>
		string ActionId
		{
			// Matches TagConfigurationItem.ActionId of the configured tag that was found.
			get;
		}

		/// <summary>
		/// Header of the page containing the tag, if any. null otherwise.
		/// </summary>
		Header Header
		{
			// Null when the page has no header.
			get;
		}

		/// <summary>
		/// Body of the page containing the tag, if any. null otherwise.
		/// </summary>
		Body Body
		{
			// Null when the page has no body.
			get;
		}



	}
}
