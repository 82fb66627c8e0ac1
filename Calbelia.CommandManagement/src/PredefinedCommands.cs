using Calbelia.CommandManagement.Events;
using Calbelia.CommandManagement;

namespace Calbelia.CommandManagement
{
	/// <summary>
	/// The predefined commands that are managed via the <see cref="CommandManagement.CommandManager"/> back-end.
	/// </summary>
	public class PredefinedCommands
	{
		/// <summary>
		/// Predefined command Undo.
		/// </summary>
		/// <seealso cref="UndoCommand"/>

        public static readonly string Undo = typeof(PredefinedCommands).FullName + ".Undo";

		/// <summary>
		/// Predefined command Redo.
		/// </summary>
		/// <seealso cref="RedoCommand"/>

        public static readonly string Redo = typeof(PredefinedCommands).FullName + ".Redo";

		/// <summary>
		/// Predefined command Nop.
		/// </summary>
		/// <remarks>
		/// <list type="bullet">
		/// <item><description>No parameters</description></item>
		/// </list>
		/// </remarks>
		/// <seealso cref="NopCommand"/>
        public static readonly string Nop = typeof(PredefinedCommands).FullName + ".Nop";
	}
}
