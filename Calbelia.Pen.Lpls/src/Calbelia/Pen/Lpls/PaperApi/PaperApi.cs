/*
 * Looks up paper metadata: IPaperManager.GetPage maps a page address string to an IPage describing
 * its notepad, services, category, physical size, page count and platform.
 */
using System.Runtime.CompilerServices;

namespace Calbelia.Pen.Lpls.PaperApi
{
    public interface IPaperManager
    {
        IPage GetPage(string pageAddress);
    }

    public interface IPage
    {
        string NotePadName { get; }
        string[] Services { get; }
        string DefaultService { get; }
        string PaperCategory { get; }
        string PatternPageType { get; }
        string PageNumber { get; }
        bool IsVisible { get; }
        int PhysicalPageWidth { get; }
        int PhysicalPageHeight { get; }
        int TotalPageCount { get; }
        PlatformId PlatformId { get; }
    }
}
