/*
 * Holds a page's areas in an ArrayList and tracks the page they belong to. Add, Insert and
 * Contains stamp the list's page onto the area passed in, and setting Page re-stamps every area
 * held; AddRange stores areas as given. Name and type lookups lower-case their argument to match
 * Area's lower-cased values. Filtered views build new lists that share the same Area objects.
 * Clone deep-copies each area and leaves every copy, and the new list, without a page.
 */
namespace Calbelia.Pen.Ink.HandwrittenData
{
	using System;
	using System.Collections;
	using System.Globalization;
	using Calbelia.ExtensionInterface;

	[Serializable]
		internal sealed class AreaList: AdaptableObject, IAreaList
	{
		const int InitialCapacity = 20;

		ArrayList m_areas;

		IPage m_page;

		static AreaList()
		{
			IAdapterManager adapterManager = Platform.AdapterManager;
			IAdapterFactory factory = new Calbelia.Pen.Ink.HandwrittenData.AreaListAdapterFactory();
			adapterManager.RegisterAdapters(factory, typeof(AreaList));
			adapterManager.RegisterAdapters(factory, typeof(Calbelia.Pen.Ink.Sdk.AreaList));
		}

		public AreaList(IPage belongingPage)
		{
			m_areas = new ArrayList(InitialCapacity);

			m_page = belongingPage;
		}

		public AreaList Clone()
		{
			return (AreaList)((ICloneable)this).Clone();
		}
		/// <summary>
		/// Areas are added straight to the inner ArrayList rather than through Add, so the cloned
		/// areas keep the null Page from Area's copy constructor.
		/// </summary>
		object ICloneable.Clone()
		{
			// deep copy, without parent page
			AreaList clone = new AreaList(null);
			// The copy starts with the same capacity as the source list.
			clone.m_areas = new ArrayList(this.Areas.Capacity);

			foreach (Area area in this.Areas)
				clone.m_areas.Add(area.Clone());

			return clone;
		}

		private ArrayList Areas {
			get {
				return m_areas;
			}
		}

		#region Implementation of IAreaList
		public IPage Page {
			get {
				return m_page;
			}
			// The new page is pushed to every area currently in the list, including any that were
			// added through AddRange.
			set {
				m_page = value;

				foreach (Area area in this.Areas)
					area.Page = this.Page;
			}
		}
		#endregion

		#region Implementation of IEnumerable
		public IEnumerator GetEnumerator() 
		{
			return Areas.GetEnumerator();
		}
		#endregion

		#region Implementation of IAreaList
		public int Count {
			get {
				return Areas.Count;
			}
		}
		#endregion

		#region Implementation of IAreaList
		public IArea this[int index] {
			get {
				return (IArea)Areas[index];
			}
		}

		/// <summary>
		/// Returns the first area whose name matches the lower-cased argument, or null if none
		/// does; a null name throws.
		/// </summary>
		public IArea this[string name] {
			get {
				foreach (IArea area in Areas)
					if (area.Name == name.ToLower(CultureInfo.InvariantCulture))
						return area;

				return null;
			}
		}

		public IArea[] ToArray() 
		{
			return (IArea[])Areas.ToArray(typeof(IArea));
		}

		/// <summary>
		/// Because EnumType falls back to Drawing, this can return an area whose type string is
		/// unrecognised, if it comes before the real drawing area.
		/// </summary>
		public IArea Drawing {
			get {
				foreach (IArea area in Areas)
					if (area.EnumType == AreaType.Drawing)
						return area;

				return null;
			}
		}

		/// <summary>
		/// The new list has this list's page, so the Add calls reassign each matching area to the
		/// page it already had.
		/// </summary>
		public IAreaList this[AreaType type]{
			get{
				AreaList groupedAreas = new AreaList(Page);					
				foreach (IArea area in Areas)
					if (area.EnumType == type)
						groupedAreas.Add(area);
				return groupedAreas;
			}
		}

		public IAreaList GetFromType(string type)
		{
			AreaList groupedAreas = new AreaList(Page);

			foreach (IArea area in Areas)
				if (area.Type == type.ToLower(CultureInfo.InvariantCulture))
					groupedAreas.Add(area);

			return groupedAreas;
		}

		/// <summary>
		/// Depends on each area's Strokes, so every area must have its Page set to a concrete Page.
		/// </summary>
		public IArea GetContaining(IStroke stroke)
		{
			foreach (IArea area in Areas)
				if (area.Strokes.Contains(stroke))
					return area;

			return null;
		}

		public IArea LastModified {
			get {
				return Page.GetLastModifiedArea(this);
			}
		}
		#endregion

		#region Implementation of IList
		/// <summary>
		/// The area must be an Area instance, and its returned index is its position in the list.
		/// </summary>
		public int Add(IArea area) 
		{
			((Area)area).Page = Page;
			return Areas.Add(area);
		}

		/// <summary>
		/// Unlike Add, these areas keep whatever Page they had.
		/// </summary>
		public void AddRange(IArea[] areas) 
		{
			Areas.AddRange(areas);
		}

		public void AddRange(IAreaList areas) 
		{
			AddRange(areas.ToArray());
		}

		/// <summary>
		/// Besides testing membership, assigns this list's page to the argument.
		/// </summary>
		public bool Contains(IArea area) 
		{
			((Area)area).Page = Page;
			return Areas.Contains(area);
		}

		public int IndexOf(IArea area)
		{
			return Areas.IndexOf(area);
		}

		public void Insert(int index, IArea area) 
		{
			((Area)area).Page = Page;
			Areas.Insert(index, area);
		}

		public void Remove(IArea area)
		{
			Areas.Remove(area);
		}

		public void RemoveAt(int index)
		{
			Areas.RemoveAt(index);
		}

		public void Clear()
		{
			Areas.Clear();
		}
		#endregion
	}
}
