using Calbelia.Pen.Ink.HandwrittenData;

namespace Calbelia.Pen.PageEditor
{
	/// <summary>
	/// settings of the graphicsPage
	/// </summary>
	public class GraphicsPageSettings
	{
		protected int m_areasFilter;

		/// <summary>
		/// init all the properties to the default value
		/// </summary>
		public GraphicsPageSettings ()  
		{
			// Includes every area type whose bits lie within the low 16 bits.
			this.m_areasFilter = 0xFFFF;
		}

		public GraphicsPageSettings (int areaFilter)
		{
			this.m_areasFilter = areaFilter;
		}


		public GraphicsPageSettings Clone () 
		{
			return new GraphicsPageSettings (this.m_areasFilter);
		}
		#region Properties
		/// <summary>
		/// index of the areas included (by default all areas are included)
		/// </summary>
		public int AreaFilter 
		{
			get
			{
				return this.m_areasFilter;
			}
			set
			{
				this.m_areasFilter = value;
			}
		}
		#endregion Properties

		/// <summary>
		/// test if an area is inside the area filter
		/// </summary>
		/// <param name="type">type of the area to check</param>
		/// <returns>true if present in the area filter. False if not</returns>
		public bool IsIncluded (AreaType type)
		{
			// Every bit of the type must be set. A type of 0 always passes.
			return ((this.m_areasFilter & (int)type) == (int)type);
		}
	}
}
