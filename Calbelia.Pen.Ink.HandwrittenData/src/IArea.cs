using System;
using System.Collections;

using Calbelia.ExtensionInterface;
using Calbelia.Pen.Ink.HandwrittenData.Extensions;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>
	/// Area Type.
	/// </summary>
	public enum AreaType
	{
		/// <summary>Drawing areas.</summary>
		Drawing = 1,  

		/// <summary>Text areas.</summary>
		Text = 2,  

		/// <summary>Service areas.</summary>
		Service = 4,	

		/// <summary>Checkbox areas.</summary>
		CheckBox = 8,	

		/// <summary>MagicBox areas.</summary>
		MagicBox = 16,	

		/// <summary>LocalAction areas</summary>
		LocalAction = 32,	

		/// <summary>All areas</summary>
		AllAreas = 65535,

		// Names the recognition and the editor use for the same areas.
		/// <summary>The drawing area: recognized as cursive handwriting.</summary>
		CursiveHandwriting = Drawing,
		/// <summary>The drawing area: recognized as a custom (free text) field.</summary>
		Custom = Drawing,
		/// <summary>Text entry fields: recognized character by character.</summary>
		IsolatedCharacterList = Text,
		/// <summary>Text entry fields: recognized character by character.</summary>
		Icr = Text,
		/// <summary>Text entry fields: hold their text in "calbelia_recognition_result".</summary>
		RecognitionResult = Text
	};

	/// <summary>
	/// Area.
	/// </summary>
	public interface IArea : IAdaptable, ICloneable
	{
		/// <summary>Gets or sets name of the area.</summary>
		/// <value>The name must be one character (1..9) or a region name (text0, image3, etc.)</value>
		string			Name {get; set;}

		/// <summary>Gets or sets type of the area.</summary>
		/// No Type means technical area (used internally).
		string			Type {get; set;}

		/// <summary>Gets the equivalent enum type.</summary>
		AreaType			EnumType {get;}

		/// <summary>Gets the parent page.</summary>
		IPage		Page {get;}

		/// <summary>Gets layers.</summary>
		ILayerList		Layers {get;}

		/// <summary>Gets or sets bounds area (in mm).</summary>
		System.Drawing.Rectangle	Bounds {get; set;}

		/// <summary>
		/// Determines whether area contains a specific stroke.
		/// </summary>
		bool		Contains(IStroke stroke);

		/// <summary>Gets strokes which belong to the current area.</summary>
		IAreaStrokeList		Strokes {get;}

		/// <summary>
		/// Gets custom attributes of this area.
		/// </summary>
		ICustomAttributeSet	CustomAttributes {get;}

		/// <summary>
		/// Gets or sets recognition segment corresponding to this area.
		/// </summary>
		IRecognitionSegment	Segment {get; set;}

		/// <summary>Gets or sets whether area has been modified without updating ICR</summary>
		bool	RecognitionDirty {get; set;}

		/// <summary>
		/// eNote box layout for this area, read-only here: IcrBoxWidth and IcrBoxCount have getters
		/// only, despite their summaries saying "sets". Whatever fills these values must do so
		/// through the implementing type, not through IArea.
		/// </summary>
		ILssArea Lss {get;}

		/// <summary>[internal use only]</summary>
		object		Features {get; set;}
	}

	/// <summary>
	/// Manage a collection of IArea.
	/// </summary>
	public interface IAreaList : IAdaptable, IEnumerable, ICloneable
	{
		/// <value>Gets the count of areas.</value>
		int Count {get;}

		/// <value>Gets an area at position index in the list.</value>
		/// <param name="index">Area to find</param>
		IArea this[int index] {get;}


		/// <value>Gets an area by its name.</value>
		/// <param name="name">Name of the area to find</param>
		IArea this[string name] {get;}

		/// <summary>Returns the content in an array.</summary>
		IArea[]	ToArray();

		/// <summary>Gets the default drawing area.</summary>
		IArea	Drawing {get;}

		/// <summary>Returns areas of the given type.</summary>
		IAreaList	this[AreaType type]{get;}

		/// <summary>Returns areas of the given type.</summary>
		IAreaList	GetFromType(string type);

		/// <summary>Returned the first area which contains the given stroke.</summary>
		/// <param name="stroke">The stroke</param>
		IArea	GetContaining(IStroke stroke);


		/// <summary>Gets the area which has been modified last when the page was saved in its current state.</summary>
		IArea	LastModified{get;}

		/// <summary>Adds an area to thi list.</summary>
		int		Add(IArea area);

		/// <summary>Adds a set of areas to this list.</summary>
		void			AddRange(IArea[] areas);

		/// <summary>Adds a set of areas to this list.</summary>
		void			AddRange(IAreaList areas);

		/// <summary>Checks if a given area is in this list.</summary>
		bool		Contains(IArea area);

		/// <summary>Returns the index of a given area or -1 if the area is not in this list.</summary>
		/// <param name="area">The searched area</param>
		int			IndexOf(IArea area);

		/// <summary>Insert an area at a given index.</summary>
		void			Insert(int index, IArea area);

		/// <summary>Removes an area from this list.</summary>
		void			Remove(IArea area);

		/// <summary>Removes an area from this list.</summary>
		void			RemoveAt(int index);

		/// <summary>Clear this list.</summary>
		void			Clear();
	}
}
