/*
 * Contract for ensuring a folder exists, optionally writable, before use.
 */
namespace Calbelia.FileSystem.Persistence
{
    public interface IFolderHelper
    {
        void CreateFolderIfNeeded(string path, bool mustBeWritable);
    }
}
