namespace Calbelia.Pen.Ink.HandwrittenData
{
    using System.IO;

    /// <summary>
    /// Provides useful methods for building file folders.
    /// </summary>
    [System.ObsoleteAttribute("use Folder.NewFolderName(string) instead", false)]
    public class FolderNameBuilder
    {
        /// <summary>
        /// Builds a new folder full name based on a valid <paramref name="fullName"/>
        /// so that folder does not exist in the file system yet.
        /// If already existing, the returned path is built from the given
        /// folder path and a suffix.
        /// </summary>
        /// <param name="fullName">A folder path.</param>
        /// <returns>A folder path that does not exist yet.</returns>
        public static string BuildNewFolderFullName(string fullName)
        {
            // Same scheme as FileNameBuilder.BuildNewFilePath, but for folders: it tests
            // Directory.Exists and keeps the whole last segment, since a folder has no extension.
            string suggestedName = fullName;

            int nameIndex = FirstNewIndex;
            if (System.IO.Directory.Exists(fullName))
            {
                do
                {
                    // Candidates are always built from the original name, with suffixes starting
                    // at 2, so they never stack.
                    suggestedName =
                      Path.GetDirectoryName(fullName) + "\\" +
                      string.Format(Resources.Manager.GetString("NewFileNameFormat"), Path.GetFileName(fullName), nameIndex);

                    nameIndex++;

                } while (System.IO.Directory.Exists(suggestedName));
            }

            return suggestedName;
        }

        /// <summary>
        /// The first new file index.
        /// </summary>
        private const int FirstNewIndex = 2;
    }
}
