
namespace Calbelia.PlugIns.Core.Runtime.Metadata
{
    /// <summary>
    /// Marker for control structures that are part of PlugIn actions (<see cref="Action"/>).
    /// </summary>
    public interface IActionChild
    {
        /// <summary>
        /// Get the <see cref="Manifest"/> this is part of.
        /// </summary>
        Manifest    Manifest { get; }

        /// <summary>
        /// Get the <see cref="Action"/> this is part of.
        /// </summary>
        Action      Action   { get; }

        /// <summary>
        /// Tell the control structure to fill itself with as much runtime data as available.
        /// </summary>
        void        Fill(Action parent);

        /// <summary>
        /// Tell the control structure to remove any runtime data.
        /// </summary>
        void        Unfill();
    }
}
