using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using Calbelia;
using Calbelia.Resources;
using Calbelia.Resources.Core;

namespace Calbelia.Pen.Device.Server
{
	/// <summary>
	/// Interface with engine resources
	/// </summary>
	internal class Resources
	{	
		/// <summary>
		/// Class is static
		/// </summary>
		static Resources()
		{
			// Resources come from this assembly; the brand table is pushed on top so branded
			// strings override the base ones.
			m_stack = new ResourceStack(System.Reflection.Assembly.GetExecutingAssembly(), true);
			m_stack.Push(Calbelia.Pen.Configuration.Brand);
		}

		/// <summary>
		///  Releases the resources
		/// </summary>
		/// <remarks>Closes all the dlls loaded</remarks>  
		public static void Close()
		{          
			// After this the static stack is disposed and Manager and Base must not be used again.
			m_stack.Dispose();
		}

		/// <summary>
		///  Gets resource manager
		/// </summary>
		public static IResourceTable Manager
		{
			get {return m_stack;} 
		}
		
		/// <summary>
		///  Gets the base language resource manager
		/// </summary>
		public static IResourceTable Base
		{
			get {return m_stack.BaseTable;}
		}
		
		public static string EplsInfoNotFound
		{
			// Read from the base table, so this string ignores the brand overlay.
			get {return Base.GetString("EplsInfoNotFound");}
		}

		public static string GetTransactionLogTitle(System.Globalization.CultureInfo culture)
		{
			// Read through the whole stack, so a brand string wins over the base one for the given
			// culture.
			return Manager.GetString("m_labelTitle.Text", culture);
		}
		
		private static ResourceStack m_stack;
	}
}
