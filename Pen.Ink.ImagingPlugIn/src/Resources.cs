namespace Calbelia.Pen.Ink.PlugIns.Imaging
{
	/// <summary>
	/// Provides access to the resources available in this assembly.
	/// </summary>
	internal class Resources
	{
		/// <summary>
		/// Single resource stack for the assembly, created once by the static constructor and
		/// shared by every accessor below.
		/// </summary>
		private static Calbelia.Resources.ResourceStack m_stack;

		static Resources()
		{
			m_stack = new Calbelia.Resources.ResourceStack(System.Reflection.Assembly.GetExecutingAssembly(), false);
		}

		/// <summary>
		/// Disposes the shared stack; no accessor may be used afterwards, since the field is never
		/// recreated.
		/// </summary>
		public static void Close()
		{
			m_stack.Dispose();
		}

		/// <summary>
		/// Gets the current resource table (see <see cref="IResourceTable" />).
		/// </summary>
		/// <value>The current <see cref="IResourceTable" />.</value>
		public static global::Calbelia.Resources.IResourceTable Manager
		{
			get
			{
				return m_stack;
			}
		}

		/// <summary>
		/// Gets the current base resource table.
		/// </summary>
		public static global::Calbelia.Resources.IResourceTable Base
		{
			get
			{
				return m_stack.BaseTable;
			}
		}

		/// <summary>
		/// Each accessor looks its key up on every call, so the text follows whatever table the
		/// stack currently holds.
		/// </summary>
		public static string FileName
		{
			get
			{
				return Manager.GetString("FileName");
			}
		}

		#region  User Resources

		public static string ImageSaveCaption
		{
			get
			{
				return Manager.GetString("ImageSaveCaption");
			}
		}

		public static string ImageFileFilter
		{
			get
			{
				return Manager.GetString("ImageFileFilter");
			}
		}

		public static string OverwriteExistingFile
		{
			get
			{
				return Manager.GetString("OverwriteExistingFile");
			}
		}

		public static string OverwriteExistingFileCaption
		{
			get
			{
				return Manager.GetString("OverwriteExistingFileCaption");
			}
		}

		#endregion
	}
}
