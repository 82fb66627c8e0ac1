/*
 * Models one named, typed rectangle of a handwritten page that owns its ink layers, custom
 * attributes and recognition segment. Name and Type are lower-cased on assignment, which is what
 * lets EnumType switch against lower-case literals and lets lookups ignore case. Strokes are not
 * held here: they are fetched from the owning page by this area's name, so Page must be set first,
 * as AreaList.Add and Insert do. Recognition state is kept as custom attributes, and marking the
 * area dirty also wipes the stored result and the segment. Copies go through the copy constructor,
 * which clones the owned collections but shares Features and leaves Page unset.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Drawing;
	using System.Resources;
	using System.Globalization;
	using Calbelia.Extensibility;
	using Calbelia.Diagnostics;
	using Calbelia.Diagnostics.Assert;
	using Calbelia.Diagnostics.Log;
	using Calbelia.Diagnostics.DesignByContract;
	using Calbelia.ExtensionInterface;

	[Serializable]
		internal sealed class Area: AdaptableObject, IArea, ILssArea
	{
		/// <summary>
		/// Name and type constants are written in lower case so they compare equal to the
		/// lower-cased Name and Type values.
		/// </summary>
		public const string LocalActionAreaNameNewBook = "new logical book";
		public const string LocalActionAreaNameNewPage = "new logical page";
		public const string MagicBoxAreaNameDone = "send";

		public const string DrawingAreaName = "drawing";
		public const string TextAreaNameTo = "to";
		public const string TextAreaNameSubject = "subject";
		public const string TextAreaNameTo2 = "to2";
		public const string TextAreaNameCc = "cc";
		public const string TextAreaNameBcc = "bcc";
		public const string TextAreaNameStartMonth = "startmonth";
		public const string TextAreaNameStartDay = "startday";
		public const string TextAreaNameStartYear = "startyear";
		public const string TextAreaNameStartHour = "starthour";
		public const string TextAreaNameStartMinute = "startminute";
		public const string TextAreaNameEndHour = "endhour";
		public const string TextAreaNameEndMinute = "endminute";
		public const string CheckboxAreaNameStartAm = "startam";
		public const string CheckboxAreaNameStartPm = "startpm";
		public const string CheckboxAreaNameEndAm = "endam";
		public const string CheckboxAreaNameEndPm = "endpm";
		public const string CheckboxAreaNameReminder = "reminder";
		public const string TextAreaNameDueMonth = "duemonth";
		public const string TextAreaNameDueDay = "dueday";
		public const string TextAreaNameDueYear = "dueyear";

		string m_name;
		string m_type;

		Rectangle m_bounds;

		LayerList m_layers;

		CustomAttributeSet m_customAttributes;

		Object m_features;

		RecognitionSegment m_recognitionSegment;


		IPage m_page;

		static private readonly Log t;
		/// <summary>
		/// Runs once, before the type is first used, and registers AreaAdapterFactory for both this
		/// class and the Sdk Area type with the platform adapter manager.
		/// </summary>
		static Area()
		{
			t = new Log();

			IAdapterManager adapterManager = Platform.AdapterManager;
			IAdapterFactory factory = new Calbelia.Pen.Ink.HandwrittenData.AreaAdapterFactory();
			adapterManager.RegisterAdapters(factory, typeof(Area));
			adapterManager.RegisterAdapters(factory, typeof(Calbelia.Pen.Ink.Sdk.Area));
		}

		/// <summary>
		/// Gives empty bounds, empty layer and attribute collections, no features and a fresh
		/// segment; name and type stay null until a public constructor sets them.
		/// </summary>
		Area()
		{
			m_bounds = Rectangle.Empty;

			m_layers = new LayerList();

			m_customAttributes = new CustomAttributeSet();

			m_features = null;

			m_recognitionSegment = new RecognitionSegment();
		}

		/// <summary>
		/// Name and Type go through their setters to be lower-cased, so a null name or type throws
		/// NullReferenceException from ToLower.
		/// </summary>
		public Area(string name, string type, Rectangle bounds): this()
		{
			Name = name;
			Type = type;

			m_bounds = bounds;
		}

		/// <summary>
		/// Layers, custom attributes and segment are cloned, but Features keeps the same object
		/// reference, and Page is not copied and stays null.
		/// </summary>
		public Area(Area area):
			this(area.Name, area.Type, new Rectangle(area.Bounds.Location, area.Bounds.Size))
		{
			m_features = area.Features;

			m_layers = area.m_layers.Clone();

			m_customAttributes = area.m_customAttributes.Clone();

			m_recognitionSegment = area.m_recognitionSegment.Clone();
		}

		/// <summary>
		/// Routes through ICloneable.Clone, which uses the copy constructor.
		/// </summary>
		public Area Clone()
		{
			return (Area)((ICloneable)this).Clone();
		}
		object ICloneable.Clone()
		{
			return new Area(this);
		}
		public override string ToString()
		{
			return string.Format("(Name={0}, Type={1}, Bounds={2}, Layers count={3})", Name, Type, Bounds, Layers.Count);
		}

		#region Methods
		/// <summary>
		/// Clears all strokes and segmentation result from this area.
		/// </summary>
		public void ClearStrokes()
		{
			// clear layers
			Layers.Clear();
			
			// clear recognition segment
			Segment.Clear();
		}

		#endregion


		#region Implementation of IArea
		public string Name {
			get {
				return m_name;
			}
			set {
				m_name = value.ToLower(CultureInfo.InvariantCulture);
			}
		}

		#endregion

		public string Type {
			get {
				return m_type;
			}
			set {
				m_type = value.ToLower(CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// An unrecognised or null Type matches no case and falls back to Drawing, so a type such
		/// as "signature" reports AreaType.Drawing.
		/// </summary>
		public AreaType EnumType{
			get{
				AreaType type = AreaType.Drawing;
				switch(Type){
					case DrawingAreaName:
						type = AreaType.Drawing;
						break;
					case "text":
						type = AreaType.Text;
						break;
					case "service":
						type = AreaType.Service;
						break;
					case "checkbox":
						type = AreaType.CheckBox;
						break;
					case "magicbox":
						type = AreaType.MagicBox;
						break;
					case "localaction":
						type = AreaType.LocalAction;
						break;
				}
				return type;
			}
		}

		#region Implementation of IArea
		public IPage Page {
			get {
				return m_page;
			}
			set {
				m_page = value;
			}
		}

		public Rectangle Bounds {
			get {
				return m_bounds;
			}
			set {
				m_bounds = value;
			}
		}

		/// <summary>
		/// Casts Page to the concrete Page class and asks it for the strokes under this area's
		/// name; this throws if Page is null or is another IPage implementation.
		/// </summary>
		public IAreaStrokeList Strokes {
			get {
				return ((Page)Page).GetAreaStrokes(Name);
			}
		}

		/// <summary>
		/// Searches the owned layers rather than the page's stroke list, and stops at the first
		/// layer that holds the stroke.
		/// </summary>
		public bool Contains(IStroke stroke)
		{
			foreach (Layer layer in Layers)
				if (layer.Contains(stroke))
					return true; // stroke found, quit

			return false;
		}

		public ILayerList Layers {
			get {
				return m_layers;
			}
		}

		public ICustomAttributeSet CustomAttributes {
			get {
				return m_customAttributes;
			}
		}

		public IRecognitionSegment Segment
		{
			get
			{
				return m_recognitionSegment;
			}
			set
			{
				// The value must be a RecognitionSegment or null, otherwise the cast throws
				// InvalidCastException.
				m_recognitionSegment = (RecognitionSegment)value;
			}
		}

		/// <summary>
		/// The flag is stored as the text of a bool under a custom attribute; when that attribute
		/// is absent the area counts as not dirty.
		/// </summary>
		public bool RecognitionDirty
		{
			get
			{
				bool value = false;

				if (CustomAttributes.Contains("calbelia_recognition_needed"))
				{
					value = Convert.ToBoolean(CustomAttributes["calbelia_recognition_needed"]);
				}

				return value;
			}
			set 
			{
				CustomAttributes["calbelia_recognition_needed"] = value.ToString();

				// Setting false only records the flag, while setting true also blanks the stored
				// recognition result and empties the segment.
				if (value == true)
				{
					// recognition reset
					CustomAttributes["calbelia_recognition_result"] = string.Empty;

					// Segment can be set to null through its setter, so the clear is guarded.
					if (Segment != null)
						m_recognitionSegment.Clear();
				}
			}
		}


		#region Implementation of ILssArea
		public ILssArea Lss {
			get {
				return (ILssArea)GetAdapter(typeof(ILssArea));
			}
		}
		#endregion


		public object Features {
			get {
				return m_features;
			}
			set {
				m_features = value;
			}
		}

		/// <summary>
		/// Rounds the bounds width divided by the char-width attribute; for example, width 300 and
		/// char-width 24 give 12.5, and Math.Round's default round-half-to-even turns that into 12.
		/// A missing or zero char-width gives 0, which avoids the division.
		/// </summary>
		public int IcrBoxCount {
			get {
				int iIcrBoxCount = 0;
				float fIcrBoxWidth = 0;

				fIcrBoxWidth = this.IcrBoxWidth;
				if (fIcrBoxWidth > 0)
				{
					iIcrBoxCount= (int)Math.Round(this.Bounds.Width / fIcrBoxWidth,0);
				}

				return iIcrBoxCount;
			}
		}

		/// <summary>
		/// Reads the box width from the "char-width" custom attribute and returns 0 when that
		/// attribute is absent.
		/// </summary>
		public float IcrBoxWidth {
			get {
				float fCharWidth = 0;

				if (this.CustomAttributes.Contains("char-width"))
				{
					fCharWidth = Convert.ToSingle(this.CustomAttributes["char-width"]);
				}

				return fCharWidth;
			}
		}

		#endregion
	}
}
