/*
 * Declares checks for OneNote installation and importing EMF files into pages.
 */
namespace Calbelia.ApplicationInterfacers
{
    public interface IMicrosoftOneNote
    {
        bool IsInstalled
        {
            get;
        }

        bool ImportEmf(string emfFilePath, string oneNotePagePath, string oneNotePageTitle);
    }
}
