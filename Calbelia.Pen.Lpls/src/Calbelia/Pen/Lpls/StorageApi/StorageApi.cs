/*
 * Declares read access to stored pen strokes and the request/response pair for pen requests. From
 * IStrokeStorage a caller picks an IPen by id, asks for books or stacks for an address and syncId,
 * then walks down to pages, named page areas, strokes and attachments. The collections pair Count
 * with an int indexer and IEnumerable. Separately, IPenRequest exposes request pages and an
 * IPenResponse whose Commit or Abort carries a message and a url, and IImageRender writes BMP, JPG
 * or PNG files from an object argument.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;

namespace Calbelia.Pen.Lpls.StorageApi
{
    public interface IAttachment
    {
        int Type { get; }
        object Value { get; }
        int StartSecond { get; }
        int StartMillisecond { get; }
        DateTime StartTime { get; }
    }

    public interface IAttachments : IEnumerable
    {
        int Count { get; }
        IAttachment this[int index] { get; }
    }

    /// <summary>
    /// There are two lookups: GetPage finds a page by its address string, while the indexer takes a
    /// position.
    /// </summary>
    public interface IBook : IEnumerable
    {
        int BookNumber { get; }
        string BookAddress { get; }
        IBookPage GetPage(string address);
        int Count { get; }
        IBookPage this[int index] { get; }
    }

    public interface IBookPage
    {
        string PageAddress { get; }
        IPageAreas PageAreas { get; }
        IAttachments Attachments { get; }
        bool HasPenStrokes { get; }
        object AttributeList { get; }
        IBounds Bounds { get; }
        string Category { get; }
        string Service { get; }
        bool UsesDefaultPAD { get; }
        IPageArea GetPageArea(string areaName);
        bool HasPageArea(string areaName);
        string GetAttribute(string attribute);
        bool HasAttribute(string attribute);
        IPageArea GetMagicBoxArea();
        IPenStrokes GetPenStrokes();
    }

    public interface IBooks : IEnumerable
    {
        int Count { get; }
        IBook this[int index] { get; }
    }

    public interface IBounds
    {
        int Top { get; }
        int Left { get; }
        int Bottom { get; }
        int Right { get; }
        int Height { get; }
        int Width { get; }
    }

    /// <summary>
    /// The Create methods take a target Width and Height, and the Update methods take x and y
    /// offsets instead. All six return bool. ScaleX, ScaleY and Antialias are set-only, so a
    /// setting cannot be read back.
    /// </summary>
    public interface IImageRender
    {
        bool CreateBMP(object piDispatch, string fileName, int Width, int Height);
        bool CreateJPG(object piDispatch, string fileName, int Width, int Height);
        bool CreatePNG(object piDispatch, string fileName, int Width, int Height);
        bool UpdateBMP(object piDispatch, string fileName, int xoffset, int yoffset);
        bool UpdateJPG(object piDispatch, string fileName, int xoffset, int yoffset);
        bool UpdatePNG(object piDispatch, string fileName, int xoffset, int yoffset);
        object PatternDPI { get; }
        object ScaleX { set; }
        object ScaleY { set; }
        bool Antialias { set; }
    }

    public interface IPageArea
    {
        IBounds Bounds { get; }
        string Name { get; }
        string Type { get; }
        bool HasPenStrokes { get; }
        object AttributeList { get; }
        string GetAttribute(string attribute);
        bool HasAttribute(string attribute);
        IPenStrokes GetPenStrokes();
        IPenStrokes GetCroppedPenStrokes();
    }

    public interface IPageAreas : IEnumerable
    {
        int Count { get; }
        IPageArea this[int index] { get; }
    }

    /// <summary>
    /// The address parameter is typed object in all three methods, so its accepted forms are not
    /// fixed by this contract.
    /// </summary>
    public interface IPen
    {
        string PenId { get; }
        IBooks GetBooks(object address, int syncId);
        IStacks GetStacks(object address, int syncId);
        void DeletePages(object address);
    }

    public interface IPenRequest
    {
        string PenId { get; }
        IRequestPages Pages { get; }
        IPenResponse PenResponse { get; }
        void Initialize(object varData);
    }

    public interface IPenResponse
    {
        void Commit(string message, string url);
        void Abort(string message, string url);
        void SetServiceName(string serviceName);
        object GetResponse();
    }

    /// <summary>
    /// X, Y, Force and DeltaTime are typed object and must be cast, since their element type is not
    /// fixed here. The start time comes both as a DateTime and as seconds plus milliseconds.
    /// LineWidth is a byte, so it ranges from 0 to 255.
    /// </summary>
    public interface IPenStroke
    {
        object X { get; }
        object Y { get; }
        int Color { get; set; }
        byte LineWidth { get; set; }
        object Force { get; }
        int StartSecond { get; }
        int StartMillisecond { get; }
        DateTime StartTime { get; }
        int Duration { get; }
        IBounds Bounds { get; }
        object DeltaTime { get; }
    }

    public interface IPenStrokes : IEnumerable
    {
        IBounds Bounds { get; }
        /// <summary>
        /// Stream is both readable and settable, and it is typed object.
        /// </summary>
        object Stream { get; set; }
        int Count { get; }
        IPenStroke this[int index] { get; }
    }

    public interface IPens : IEnumerable
    {
        int Count { get; }
        IPen this[int index] { get; }
    }

    public interface IRequestPage
    {
        string PageAddress { get; }
        IPageAreas PageAreas { get; }
        IAttachments Attachments { get; }
        bool HasPenStrokes { get; }
        object AttributeList { get; }
        IBounds Bounds { get; }
        bool UsesDefaultPAD { get; }
        IPageArea GetPageArea(string areaName);
        bool HasPageArea(string areaName);
        string GetAttribute(string attribute);
        bool HasAttribute(string attribute);
        IPageArea GetMagicBoxArea();
        IPenStrokes GetPenStrokes();
        /// <summary>
        /// Takes an IcrField. Because some names share a number, icrSMSText and icrSubject pass the
        /// same value.
        /// </summary>
        string GetICRText(IcrField field);
    }

    public interface IRequestPages : IEnumerable
    {
        int Count { get; }
        IRequestPage this[int index] { get; }
    }

    /// <summary>
    /// GetPage takes a copy number while the indexer takes a position. Both are int, so mixing them
    /// up still compiles.
    /// </summary>
    public interface IStack : IEnumerable
    {
        string PageAddress { get; }
        IStackPage GetPage(int CopyNumber);
        int Count { get; }
        IStackPage this[int index] { get; }
    }

    /// <summary>
    /// Besides the members shared with IBookPage, this adds CopyNumber, a recent-stroke flag, the
    /// last stroke and attachment, and AttachmentTimes as an array.
    /// </summary>
    public interface IStackPage
    {
        string PageAddress { get; }
        IPageAreas PageAreas { get; }
        IAttachments Attachments { get; }
        bool HasPenStrokes { get; }
        bool HasRecentStrokes { get; }
        object AttributeList { get; }
        IBounds Bounds { get; }
        int CopyNumber { get; }
        string Category { get; }
        string Service { get; }
        bool UsesDefaultPAD { get; }
        bool PadFileProvided { get; }
        IPenStroke LastStroke { get; }
        IAttachment LastAttachment { get; }
        DateTime[] AttachmentTimes { get; }
        IPageArea GetPageArea(string areaName);
        bool HasPageArea(string areaName);
        string GetAttribute(string attribute);
        bool HasAttribute(string attribute);
        IPageArea GetMagicBoxArea();
        IPenStrokes GetPenStrokes();
    }

    public interface IStacks : IEnumerable
    {
        int Count { get; }
        IStack this[int index] { get; }
    }

    public interface IStrokeStorage
    {
        IPens Pens { get; }
        IPen GetPen(string penid);
    }

    /// <summary>
    /// icrAddress is 0, and icrSMSText, with no initializer, takes 1, the same value as icrSubject.
    /// icrBookTitle and icrText1 are both 4. Names sharing a value cannot both be case labels in
    /// one switch, and ToString on 1 or 4 may return either name.
    /// </summary>
    public enum IcrField
    {
        icrAddress,
        icrSMSText,
        icrSubject = 1,
        icrBody = 2,
        icrNumber = 3,
        icrBookTitle = 4,
        icrText1 = 4,
        icrText2 = 5,
        icrText3 = 6,
        icrText4 = 7
    }
}
