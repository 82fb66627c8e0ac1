/*
 * Declares callbacks a listener receives around an engine's subscription and disposal, plus the
 * Windows Forms control it exposes.
 */
namespace Calbelia.FileSystem.AccessManager
{
    #region Imports
    using System.Windows.Forms;
    using Calbelia;
    #endregion Imports

    public interface IAccessManagerListener
    {
        void EngineSubscribe();
        void EngineDisposing();
        void EngineDisposed();
        System.Windows.Forms.Control Control { get; }
    }
}
