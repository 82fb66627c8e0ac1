using System;
using System.IO;
using System.Drawing;
using System.Collections;

namespace Calbelia.Pen.Ink.Sdk
{
	#region Enumerations
	/// <summary>Composition orientation.</summary>
	public enum OrientationType
	{
		/// <summary>Portrait orientation.</summary>
		Angle_0 = 0,
		
		/// <summary>Landscape orientation.</summary>
		Angle_90 = 90,
		
		/// <summary>Upside-down orientation.</summary>
		Angle_180 = 180,

		/// <summary>Inverted Landscape orientation.</summary>
		Angle_270 = 270,

		// Names other projects use for the same angles (the value is the angle in degrees).
		/// <summary>Same as <see cref="Angle_0"/>.</summary>
		Zero = Angle_0,
		/// <summary>Same as <see cref="Angle_0"/>.</summary>
		O0 = Angle_0,
		/// <summary>Same as <see cref="Angle_0"/>.</summary>
		Portrait = Angle_0,
		/// <summary>Same as <see cref="Angle_0"/>.</summary>
		Page0 = Angle_0,
		/// <summary>Same as <see cref="Angle_0"/>.</summary>
		RotateNoneFlipNone = Angle_0,
		/// <summary>Same as <see cref="Angle_90"/>.</summary>
		Ninety = Angle_90,
		/// <summary>Same as <see cref="Angle_90"/>.</summary>
		O90 = Angle_90,
		/// <summary>Same as <see cref="Angle_90"/>.</summary>
		Rotate90 = Angle_90,
		/// <summary>Same as <see cref="Angle_90"/>.</summary>
		Rotate90FlipNone = Angle_90,
		/// <summary>Same as <see cref="Angle_180"/>.</summary>
		OneHundred_EightyDegres = Angle_180,
		/// <summary>Same as <see cref="Angle_180"/>.</summary>
		O180 = Angle_180,
		/// <summary>Same as <see cref="Angle_180"/>.</summary>
		Rotate180FlipNone = Angle_180,
		/// <summary>Same as <see cref="Angle_270"/>.</summary>
		TwoHundred_SeventyDegres = Angle_270,
		/// <summary>Same as <see cref="Angle_270"/>.</summary>
		O270 = Angle_270,
		/// <summary>Same as <see cref="Angle_270"/>.</summary>
		Rotate270 = Angle_270,
		/// <summary>Same as <see cref="Angle_270"/>.</summary>
		Rotate270FlipNone = Angle_270
	}
	#endregion

	#region Low level interfaces

	/// <summary>Common base interface exposing methods inherited by all SDK interfaces.</summary>
	public interface IAdaptable
	{
		/// <summary>Obtain an implementation of the given interface.</summary>
		///	<param name="adapter">Request for an implementation of a given interface.</param>
		///	<returns>Given interface implementation</returns>
		object GetAdapter(Type adapter);
	}

	/// <summary>Feature/common interface between IStroke and ICustomAttributeSet.</summary>
	public interface ICustomAttribute : IAdaptable
	{
		/// <summary>Retrieves the value of the custom attribute.</summary>
		string Value { get; }

		/// <summary>Retrieves the name of the custom attribute.</summary>
		string Name { get; }
	}

	/// <summary>List of custom feature elements.</summary> 
	public interface ICustomAttributeSet : IEnumerable, IAdaptable
	{ 
		/// <summary>Retrieves the number of custom features.</summary>
		int Count {get;}

		/// <summary>Retrieves the value of a given custom attribute.</summary>
		/// <param name="name">The name of the custom attribute.</param>
		/// <returns>The value.</returns>
		string this[string name] { get; }

		/// <summary>Verifies if the attribute name is present in the set.</summary>
		/// <param name="name">Name of the attribute.</param>
		/// <returns>false if not found.</returns>
		bool Contains(string name);
	}

	#endregion // low level interfaces

	#region Stroke, Comment, Properties

	/// <summary>
	/// <para>Interface exposing the set of Pen data registered with ink during the capture phase.</para>
	/// </summary>
	public interface IStroke : IAdaptable
	{ 
		/// <summary>Stroke identifier.
		/// <para>It allows the identification of groups of layered pages in the case of multi-layer ink, where
		/// a page can be theoretically covered by several writing surfaces. </para>
		/// <para>It has a single value for all pages and layers if only one surface is used.
		/// In this case all strokes have this single identification value, as well as the Pages and Layers collections.</para>
		/// <para>At this level, the identifier is used to know whether two strokes are contiguous strokes or not.</para>
		/// </summary>
		int Id { get; }
                        
		/// <summary>
		/// <para>Points making the ink stroke.</para>
		/// </summary>
		PointF[] Points { get; }

		/// <summary>
		/// <para>Pressure information for each point making the ink stroke.</para>
		/// <para>The pressure range is 0-255 (8 bits).</para>
		/// </summary>
		byte[] Forces { get; }

		/// <summary>Start time in seconds relatively to the captured page.</summary>
		int StartS { get; }

		/// <summary>Start time in milliseconds relatively to the captured page.</summary>
		int StartMs { get; }

		/// <summary>
		/// <para>Date and time of the capture of the first Pen stroke information.</para>
		/// </summary>
		DateTime Date { get; }

		/// <summary>
		/// <para>Amount of time required to write or draw the stroke. Expressed in milliseconds.</para>
		/// </summary>
		int Duration { get; }

		/// <summary>
		/// <para>Desired stroke color.</para>
		/// <para>Expressed in RGB coding, in a single value: red + (green * 256) + (blue * 65536). </para>
		/// </summary>
		int Color { get; }

		/// <summary>
		/// <para>Desired stroke width.</para>
		/// </summary>
		float Width { get; }
	}

	/// <summary>List of strokes.</summary>
	public interface IStrokeList : IEnumerable, IAdaptable
	{
		/// <summary>Number of strokes in the list.</summary> 
		int Count {get;}

		/// <summary>Retrieves the stroke at a given index.</summary> 
		/// <param name="index">Index in the list.</param> 
		/// <returns>Stroke at given index.</returns> 
		IStroke this[int index] { get;}

		/// <summary>Converts the list into an array of strokes.</summary> 
		/// <returns>Array of IStroke objects.</returns> 
		IStroke[] ToArray();

		/// <summary>Checks if a given IStroke is owned by this collection.</summary> 
		/// <param name="stroke">IStroke</param> 
		/// <returns>True if the stroke is found in this collection.</returns> 
		bool Contains(IStroke stroke);
	}

	/// <summary>Ink annotation of a pen data.</summary>
	public interface IComment : IAdaptable
	{
		/// <summary>The comment identifier.</summary> 
		int Id {get;}

		/// <summary>The comment text.</summary> 
		string Text {get;}

		/// <summary>Retrieves the comment zone.</summary> 
		RectangleF Bounds {get;}

		/// <summary>Comment font information.</summary> 
		Font Font {get;}

		/// <summary>Comment color information.</summary> 
		int Color {get;}

		/// <summary>Orientation of the comment.</summary> 
		float Orientation {get;}
	}

	/// <summary>List of comments.</summary> 
	public interface ICommentList : IEnumerable, IAdaptable
	{
		/// <summary>Number of comments in the list.</summary> 
		int Count {get;}

		/// <summary>Retrieves the comment at a given index.</summary> 
		/// <param name="index">Index in the list.</param> 
		/// <returns>Comment at given index.</returns> 
		IComment this[int index] { get;}

		/// <summary>Converts the list into an array of comments.</summary> 
		/// <returns>Array of IComment objects.</returns> 
		IComment[] ToArray();
	}

	/// <summary>Pen Properties profile</summary>
	public interface IProperties : IAdaptable
	{
		/// <summary>Activity or task associated to the document.</summary> 
		string Activity { get; }

		/// <summary>Document is a form.</summary> 
		bool IsForm { get; }

		/// <summary>Keywords of the document.</summary> 
		string[] Keywords { get; }

		/// <summary>Document language.</summary>
		string IsoLanguage { get; }

		/// <summary>Document orientation.</summary> 
		OrientationType Orientation { get; }

		/// <summary>Document author.</summary> 
		string Author { get; }

		/// <summary>Company the ink belongs to.</summary> 
		string Company { get; }

		/// <summary>Document comment.</summary> 
		string Comment { get; }

		/// <summary>Lss Properties.</summary>
		ILssProperties Lss { get; }
	}

	/// <summary>Lss Document Document contextual information.</summary> 
	public interface ILssProperties : IAdaptable
	{
		/// <summary>To Do Mode state.</summary> 
		bool IsDone { get; }

		/// <summary>The first sentence of the document.</summary> 
		string Subject { get; }

		/// <summary>Who is the document destined to.</summary> 
		string To { get; }

		/// <summary>Corbon copy list.</summary> 
		string Cc { get; }

		/// <summary>Blind carbon copy list.</summary> 
		string Bcc { get; }

		/// <summary>Reminder is activated.</summary> 
		bool Reminder { get; }

		/// <summary>To Do Due Date.</summary> 
		DateTime ToDoDueDate { get; }

		/// <summary>Calendar date.</summary> 
		DateTime CalendarDate { get; }
			
		/// <summary>Calendar start time.</summary> 
		TimeSpan CalendarStartTime { get; }

		/// <summary>Calendar start date and time.</summary> 
		DateTime CalendarStartDateTime { get; }

		/// <summary>Calendar end time.</summary> 
		TimeSpan CalendarEndTime { get; }

		/// <summary>Calendar end date and time.</summary> 
		DateTime CalendarEndDateTime { get; }
	}

	#endregion // Stroke, IComment, Properties

	#region ILayer, ILayerList

	/// <summary>
	/// <para>Layer of strokes of a page.</para>
	/// </summary>
	public interface ILayer : IAdaptable
	{
		/// <summary>Returns internal id of this layer.</summary>
		int DownloadId{get;}

		/// <summary>Position of the first stroke of layer in the page's Strokes list.</summary>
		int FirstStrokeIndex{get;}

		/// <summary>Returns the number of strokes in this layer.</summary>
		int StrokesCount{get;}

		/// <summary>Checks if a given IStroke is owned by this layer.</summary> 
		/// <param name="stroke">IStroke</param> 
		/// <returns>True if stroke is in this layer.</returns> 
		bool Contains(IStroke stroke);
	}

	/// <summary>List of ILayer objects.</summary> 
	public interface ILayerList : IEnumerable, IAdaptable
	{
		/// <summary>Number of layers in the list.</summary> 
		int Count {get;}

		/// <summary>Retrieves the layer at a given index.</summary> 
		/// <param name="index">Index in the list.</param> 
		/// <returns>Layer at given index.</returns> 
		ILayer this[int index] { get;}

		/// <summary>Returns the last layer, null if there is no layers</summary>
		ILayer Last{get;}

		/// <summary>Finds the layer corresponding to a given internal download ID.</summary>
		/// <param name="downloadId">An id obtained from an external data source.</param>
		/// <returns>Layer corresponding to downloadId, null if not found.</returns>
		ILayer GetFromDownloadId(int downloadId);

		/// <summary>Converts the list into an array of layers.</summary> 
		/// <returns>Array of ILayer objects.</returns> 
		ILayer[] ToArray();
	}

	#endregion

	#region Pg, IPageList
	/// <summary>Recognition segment information.</summary>
	public interface IRecognitionSegment : IAdaptable
	{
		/// <summary>List of sub-segments.</summary> 
		ISegmentList SubSegments { get; }

		/// <summary>Index of the first stroke of the segment.</summary> 
		int FirstStrokeIndex { get; }

		/// <summary>Index of the first point of the segment.</summary> 
		int FirstPointIndex { get; }

		/// <summary>Index of the last stroke of the segment.</summary> 
		int LastStrokeIndex { get; }

		/// <summary>Index of the last point of the segment.</summary> 
		int LastPointIndex { get; }

		/// <summary>List of recognition candidates.</summary> 
		ICandidateList Candidates { get; }
	}

	/// <summary>List of segments.</summary> 
	public interface ISegmentList : IEnumerable, IAdaptable
	{
		/// <summary>Number of segments in the list.</summary> 
		int Count {get;}

		/// <summary>Retrieves the segment at a given index.</summary> 
		/// <param name="index">Index in the list.</param> 
		/// <returns>Segment at given index.</returns> 
		IRecognitionSegment this[int index] { get;}

		/// <summary>Converts the list into an array of segments.</summary> 
		/// <returns>Array of IRecognitionSegment objects.</returns> 
		IRecognitionSegment[] ToArray();
	}

	/// <summary>Candidate information.</summary> 
	public interface IRecognitionCandidate : IAdaptable
	{
		/// <summary>Confidence level.</summary> 
		float Confidence { get; }

		/// <summary>Actual characters of a word.</summary> 
		string Text { get; }
	}
		
	/// <summary>List of candidates.</summary> 
	public interface ICandidateList : IEnumerable, IAdaptable
	{
		/// <summary>Number of candidates in the list.</summary> 
		int Count {get;}

		/// <summary>Retrieves the candidate at a given index.</summary> 
		/// <param name="index">Index in the list.</param> 
		/// <returns>Candidate at given index.</returns> 
		IRecognitionCandidate this[int index] { get;}

		/// <summary>Converts the list into an array of candidates.</summary> 
		/// <returns>Array of IRecognitionCandidate objects.</returns> 
		IRecognitionCandidate[] ToArray();
	}
		
	/// <summary>Area of the page.</summary> 
	public interface IArea : IAdaptable
	{
		/// <summary>Area name.</summary> 
		string Name { get; }

		/// <summary>Area type.</summary> 
		string Type { get; }

		/// <summary>Area coordinates.</summary> 
		Rectangle Bounds { get; }

		/// <summary>Page reference.</summary> 
		IPage Page { get; }

		/// <summary>Layers making the area.</summary> 
		ILayerList Layers { get; }

		/// <summary>Strokes making the area.</summary>
		IStrokeList Strokes { get; }

		/// <summary>Checks if a stroke is owned by of this area.</summary>
		/// <param name="stroke">IStroke</param>
		/// <returns>True if the stroke is in this area.</returns>
		bool Contains(IStroke stroke);

		/// <summary>Features.</summary> 
		ICustomAttributeSet CustomAttributes { get; }

		/// <summary>Recognized areas.</summary>
		IRecognitionSegment Segment { get; }

		/// <summary> Information about the LSS Application areas.</summary>
		ILssArea Lss { get; }
	}

	/// <summary>List of areas.</summary>
	public interface IAreaList : IEnumerable, IAdaptable
	{ 
		/// <summary>Number of areas in the list.</summary> 
		int Count {get;}

		/// <summary>Retrieves the area at a given index.</summary> 
		/// <param name="index">Index in the list.</param> 
		/// <returns>Area at given index.</returns> 
		IArea this[int index] { get;}

		/// <summary>Retrieves the area with a given name.</summary> 
		/// <param name="name">Name of the area.</param> 
		/// <returns>Area with the given name.</returns> 
		IArea this[string name] { get;}

		/// <summary>Converts the list into an array of areas.</summary> 
		/// <returns>Array of IArea objects.</returns> 
		IArea[] ToArray();

		/// <summary>
		/// <para>Retrieves the drawing area.</para>
		/// </summary>
		IArea Drawing { get; }

		/// <summary>
		/// <para>Filters the collection on areas of a given type.</para>
		/// </summary>
		IAreaList GetFromType(string type);

		/// <summary>Checks if an IArea object belongs to this list.</summary> 
		/// <param name="area">Area to check.</param> 
		bool Contains(IArea area);

		/// <summary>Retrieves the index of a given IArea.</summary> 
		/// <param name="area">IArea object to locate.</param> 
		int IndexOf(IArea area);
	}
	#endregion

	#region Documents and private data
	/// <summary>Set of user-defined data.</summary> 
	public interface IPrivateDataSet : IEnumerable, ICloneable, IAdaptable
	{
		/// <summary>Number of user-defined data in the set.</summary> 
		int Count { get; }

		/// <summary>User-defined data indexer.</summary> 
		/// <param name="key">Private data key.</param> 
		/// <returns>IPrivateData if any, null otherwise.</returns> 
		IPrivateData this[string key] { get; set; }

		/// <summary>Subset of user-defined data corresponding to a given company and application.</summary>
		/// <param name="company">Company the ink belongs to.</param>
		/// <param name="application">Application that created this ink.</param>
		IPrivateDataSet GetSubSet(string company, string application);

		/// <summary>Invalidates all user-defined data.</summary>
		void SetObsolete();	

		/// <summary>Adds a given user-defined data.</summary>
		/// <param name="privateData">User-defined data.</param>
		void Add(IPrivateData privateData);	

		/// <summary>Adds user-defined data in the set.</summary> 
		/// <param name="company">Desktop version of the company.</param>
		/// <param name="application">Desktop version of the application.</param>
		/// <param name="data">String representing the data to write.</param>
		/// <returns>A key corresponding to this data.</returns>
		string Add(string company, string application, string data);

		/// <summary>Updates user-defined data in the set.</summary> 
		/// <param name="key">A key corresponding to the data that needs to be updated.</param>
		/// <param name="data">The new data of the selected key.</param>
		void Update(string key, string data);

		/// <summary>Removes user-defined data in the set.</summary> 
		/// <param name="key">Key of the data to remove.</param>
		void Remove(string key);	

		/// <summary>Removes user-defined data in the set.</summary> 
		/// <param name="privateData">Data to remove.</param>
		void Remove(IPrivateData privateData);

		/// <summary>Removes user-defined data belonging to a subset in the set.</summary> 
		/// <param name="company">Company the application belongs to.</param>
		/// <param name="application">Application name.</param>
		void RemoveSubSet(string company, string application);

		/// <summary>Removes all user-defined data in the set.</summary> 
		void Clear();	
	}

	/// <summary>User-defined data.</summary> 
	public interface IPrivateData : ICloneable, IAdaptable
	{
		/// <summary>The validity of the user data.</summary>
		bool Obsolete { get; set;}

		/// <summary> 
		/// The <b>native</b> desktop version of the data.
		///</summary> 
		string Data { get; set;}

		/// <summary>The key identifying this user-defined data.</summary> 
		string Key { get; }

		/// <summary>The owner identifier.</summary> 
		IOwnerId OwnerId { get; }
	}

	/// <summary>Ownes the private data.</summary>
	public interface IOwnerId : ICloneable
	{
		/// <summary>Company the ink belongs to.</summary>
		string Company { get; }
		
		/// <summary>Application that created this ink.</summary>
		string Application { get; }
		
		/// <summary>Computed value of the device owner identifier.</summary>
		string Guid { get; }

		/// <summary>Key for registry ids.</summary>
		string Key { get; }

		/// <summary>Application identifier.</summary>
		string ApplicationId { get; }
	}

	/// <summary>Ink representing a page and all associated information.
	/// <para>The native format is based on lists of strokes (<see cref="Calbelia.Pen.Ink.Sdk.IStroke"/>).</para>
	/// </summary>
	public interface IPage : IAdaptable
	{
		/// <summary>Physical characteristics of the page.</summary>
		Size Size { get; }

		/// <summary>Address of the page.</summary> 
		string Address { get; }

		/// <summary>
		/// <para>Identifier of this page instance in a given document. This value is used to access a document's page by index or address.  </para>
		/// </summary>
		int Index { get; }

		/// <summary>Copy identifier.</summary>
		int CopyNumber { get; }

		/// <summary>Identifier of the pen that created this page.</summary>
		string PenId { get; }

		/// <summary>Computed value of the Local IO device.</summary>
		string IoLocalGuid { get; }

		/// <summary>The state of the synchronization.</summary>
		bool Synchronizable { get; }

		/// <summary>Physical size of the page.</summary>
		/// <para>Pen provides the size information of the page.</para>
		bool PadFileProvided { get; }

		/// <summary>Containing Document.</summary> 
		IDocument ContainingDocument { get; }

		/// <summary>List of page areas.</summary> 
		IAreaList Areas { get; }

		/// <summary>List of page layers.</summary> 
		ILayerList Layers { get; }

		/// <summary>List of page strokes in pen's format.</summary>
		/// <remarks>It is properly referenced by layers and areas. Together they complete the whole page.</remarks>
		IStrokeList Strokes { get; }

		/// <summary>Limits of the inked page.</summary> 
		Rectangle Bounds { get; }

		/// <summary>Features.</summary> 
		ICustomAttributeSet CustomAttributes { get; }

		/// <summary>
		/// <para>List of comments associated with this page.</para>
		/// </summary>
		ICommentList Comments { get; }

		/// <summary>
		/// <para>List of user data.</para>
		/// </summary>
		IPrivateDataSet PrivateDataSet { get; }

		/// <summary>Lss page internet-specific information.</summary>
		ILssPage Lss { get; }

		/// <summary>Page's Properties profile.</summary>
		IProperties Properties { get; }

		/// <summary>Information about the LSS Application page.</summary>
		ILssProperties LssProperties { get; }

		/// <summary>History about this page.</summary>
		IHistory History { get; }
	}
	
	/// <summary>List of IPage objects.</summary>
	public interface IPageList : IEnumerable, IAdaptable
	{
		/// <summary>Number of pages in the list.</summary> 
		int Count {get;}

		/// <summary>Retrieves the page at a given index.</summary> 
		/// <param name="index">Index in the list.</param> 
		/// <returns>Page at given index.</returns> 
		IPage this[int index] { get;}

		/// <summary>Converts the list into an array of pages.</summary> 
		/// <returns>Array of IPage objects.</returns> 
		IPage[] ToArray();

		/// <summary>Checks if an IPage object belongs to this list.</summary> 
		/// <param name="page">IPage to check.</param> 
		bool Contains(IPage page);

		/// <summary>Retrieves the index of a given IPage.</summary> 
		/// <param name="page">IPage object to locate.</param> 
		int IndexOf(IPage page);
	}
	#endregion
	
	#region Documents

	/// <summary>Ink information, corresponds to an electronic form set. This data is also referred as an IDocument.</summary>
	public interface IDocument : IAdaptable
	{
		/// <summary>Fully qualified name,the path and the file name.
		/// This parameter is only specified if the file has been saved or opened.</summary>
		string FullName { get; }

		/// <summary>Gets the name of the file.</summary>
		string Name { get; }

		/// <summary>File format major version.</summary>
		int MajorVersion { get; }

		/// <summary>File format minor version.</summary>
		int MinorVersion { get; }

		/// <summary>Only true if collected ink is attached to the document.</summary>
		bool IncludesStrokes { get; }

		/// <summary>List of pages.</summary>
		IPageList Pages { get; }

		/// <summary>List of user-defined data.</summary>
		IPrivateDataSet PrivateDataSet { get; }

		/// <summary>Page's Properties profile.</summary>
		IProperties Properties { get; }

		/// <summary>Lss document internet specific information.</summary>
		ILssProperties LssProperties { get; }

		/// <summary>History about a page referenced by this document.</summary>
		IHistory History { get; }
	}
	#endregion

	#region Forms

	/// <summary>Representation of the form content.</summary> 
	public interface ITagInfo : IAdaptable
	{
		/// <summary>Off-paper information.</summary>
		IHeader Header { get; }

		/// <summary>In-paper information.</summary>
		IBody Body { get; }
	}

	/// <summary>Unit of form data.</summary> 
	public interface IField : IAdaptable
	{
		/// <summary>Field unique identifier.</summary>
		string Id { get; }	

		/// <summary>Field type.</summary>
		string Type { get; }

		/// <summary>Field description.</summary>
		string Description { get; }

		/// <summary>Field content in stroke format.</summary>
		IStroke[] Strokes { get; }

		/// <summary>Recognized text.</summary>
		string Text { get; }
	}
	
	/// <summary>Unit of optional form data.</summary> 
	public interface IHeader : IAdaptable
	{
		/// <summary>List of form header fields.</summary> 
		IField[] Fields { get; }

		/// <summary>Strokes representing body text.</summary>
		IStroke[] Strokes { get; }
	}

	/// <summary>Raw data.</summary> 
	public interface IBody : IAdaptable
	{
		/// <summary>Strokes.</summary>
		IStroke[] Strokes { get; }

		/// <summary>Recognized text.</summary>
		string Text { get; }
	}

	/// <summary>Properties customizing the way the SDK saves files</summary>
	public interface IExportContext
	{
		/// <summary>The ink data will reside on a textual piece of data.</summary>
		bool ExportAsText {get;}

		/// <summary>Actual content of the form.</summary>
		ITagInfo TagInfo { get; }

		/// <summary>Implies identifiers are provided, and the page has not been modified.</summary>
		bool CanPersistDocument { get; }
	}
	#endregion

	#region Lss interfaces
	/// <summary>Page Home's ink history.</summary>
	public interface IHistory : IAdaptable
	{
		/// <summary>Page Home's first stroke.</summary> 
		DateTime FirstStrokeDate {get;}

		/// <summary>Page Home's last dowloaded pen stroke.</summary> 
		DateTime LastDownloaded {get;}
	}

	/// <summary>LSS Page Home internet-specific information.</summary> 
	public interface ILssPage : IAdaptable
	{
		/// <summary>The content of the first DOTPrint text field.</summary>
		string PageNum { get; }
	}

	/// <summary>Area-level LSS internet-specific information.</summary> 
	public interface ILssArea : IAdaptable
	{
		/// <summary>Width of an ICR box.</summary>
		float IcrBoxWidth { get; }

		/// <summary>Number of possible boxes in a box mode.</summary>
		int IcrBoxCount { get; }
	}
	#endregion
}
