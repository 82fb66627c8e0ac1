using System;

namespace Calbelia.Windows.ControlPanel
{
	/// <summary>
	/// Managed wrapper class for the Native API ILoliAppletLibrary. 
	/// </summary>
	public class AppletLibrary : Wrapper.AppletLibrary
	{
		/// <summary>
		/// Available applets.
		/// </summary>
		private Applet[] m_applets;

		/// <summary>
		/// Locker.
		/// </summary>
		private object SyncRoot
		{
			// The instance itself is the lock, so outside code locking on this object shares it.
			get { return this; }
		}

		/// <summary>
		/// Locker.
		/// </summary>
		private object SyncApplets
		{
			// Locks on the array itself, so it only works after EnsureApplets has created the
			// array.
			get { return m_applets; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AppletLibrary"/> class.
		/// </summary>
		/// <param name="hWnd">
		/// Handle to the owner window, for modal user interface. Use 
		/// <see cref="IntPtr.Zero" /> if there is no owner.
		/// </param>
		/// <param name="libraryPath">Path to the applets library.</param>
		public AppletLibrary(IntPtr hWnd, string libraryPath) : base(hWnd, libraryPath)
		{
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing">
		/// <c>true</c> to release both managed and unmanaged resources; 
		/// <c>false</c> to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			Applet[] applets;
			// The array is detached under the lock so applets are disposed outside it and a later
			// access builds a fresh, empty array.
			lock (SyncRoot)
			{
				applets = m_applets;
				m_applets = null;
			}

			if (applets != null)
			{
				// Slots never accessed are still null.
				foreach (Applet applet in applets)
				{
					if (applet != null)
					{
						applet.Dispose();
					}
				}
			}
			base.Dispose(disposing);
		}
	

		/// <summary>
		/// Returns the number of available applets.
		/// </summary>
		/// <value>the number of available applets.</value>
		public int Count
		{
			get 
			{
				EnsureApplets();
				return m_applets.Length;
			}
		}

		/// <summary>
		/// Returns the applet at the specified index.
		/// </summary>
		public Applet this[int index]
		{
			get 
			{ 
				// Count also creates the array, so the range check runs against the native count;
				// negative indexes are left to the array access.
				if (index >= Count) 
				{
					throw new ArgumentOutOfRangeException("index", index, String.Format("Applet[{0}] does not exist", index));
				}

				EnsureApplets();

				lock (SyncApplets) 
				{
					Applet applet = m_applets[index];

					if (applet == null)
					{
						// Applet wrappers are created lazily, one per slot, and reused on later
						// access.
						m_applets[index] = applet = new Applet(this, index);
					}

					return applet;
				}
			}
		}

		/// <summary>
		/// Makes sure the applets are mounted, delays the wrapper object 
		/// creation if the applets hasn't been accessed, or have been 
		/// disposed. 
		/// </summary>
		private void EnsureApplets()
		{
			// Double-checked creation: the second test under the lock keeps two threads from
			// replacing an array one of them is already filling.
			if (m_applets == null)
			{
				lock (SyncRoot) 
				{
					if (m_applets == null) 
					{
						// The array is sized once from the native count; later changes in that
						// count are not seen until disposal.
						m_applets = new Applet[GetCount()];
					}
				}
			}
		}
	}
}
