using System;

using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.PlugIns.Core.Runtime
{
	/// <summary>
	/// Arguments class of plug-in actions
	/// </summary>
	[Serializable]
	public class Action : IAction
	{
		private string m_id;

		#region Construction

		/// <summary>
		/// Return an empty IAction
		/// </summary>

		public static IAction Empty 
		{
			// Each access creates a new instance with id "Empty", so reference comparison with
			// Empty never matches.
			get { return new Action("Empty"); }
		}

		/// <summary>
		/// Initialize a new instance of the Action class.
		/// </summary>
		/// <param name="id">The id of the action.</param>

		public Action(string id) 
		{
			// Null or empty ids are rejected, so Id is always non-empty.
			Require.IsNotEmpty(id, "id");
			m_id = id;
		}

		#endregion // Construction

		#region Functions

		/// <summary>
		/// The id of the action.
		/// </summary>

		public string Id
		{
			get { return m_id; }
		}

		#endregion // Functions
	}
}
