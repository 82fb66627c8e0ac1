#region Using Directives


using Calbelia.Pen.ApplicationsConfiguration.Export;
using Calbelia.Pen.Ink.HandwrittenData;
using Calbelia.PlugIns.Core.Runtime;

#endregion


namespace Calbelia.Pen.Ink.Download
{
	/// <summary>
	/// Interface to a download rules
	/// </summary>
	public interface IDownloadRules
	{
		/// <summary>
		/// Accessor to default rules
		/// </summary>
		RuleCollection DefaultRules
		{
			// Built fresh from export preferences on each read.
			get;
		}

		/// <summary>
		/// Accessor to candidate rules
		/// </summary>
		RuleCollection CandidateRules
		{
			// Write-only; setting it validates the rules against the plug-in repository.
			set;
		}

		/// <summary>
		/// Accessor to validated rules
		/// </summary>
		RuleCollection ValidatedRules
		{
			// Reading it removes rules marked invalid from the stored collection.
			get;
		}

		/// <summary>
		/// Apply short cuts
		/// </summary>
		/// <param name="document"></param>
		void ApplyShortCuts( IDocument document );

		/// <summary>
		/// Apply download rules
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		bool ApplyRules( IDocument document );

		/// <summary>
		/// Save rules to file
		/// </summary>
		void SaveRules();
	}
}
