using System;
using System.Windows.Forms;

namespace Calbelia.CommandManagement
{
    /// <summary>
    /// Wrapper for the drag and drop functionality in the Windows Forms controls.
    /// For the moment, the class does not do much.
    /// </summary>
    public class DragDrop
    {
		#region Constructor(s) and destructor

		/// <summary>
		/// Constructs a drag and drop by its associated control.
		/// </summary>
		/// <param name="associatedControl">The associated control.</param>
		public DragDrop (Control associatedControl)
		{
			// A null control is accepted here, but Equals and GetHashCode then throw.
			AssociatedControl = associatedControl;
		}
		#endregion

        #region Associated Control

        /// <summary>
        /// The w.f. control associated to this object.
        /// </summary>
		private Control m_associatedControl;

        /// <summary>
        /// The associated control.
        /// </summary>
        public Control AssociatedControl
        {
            get
            {
                return m_associatedControl;
            }

            set
            {
                m_associatedControl = value;
            }
        }

        #endregion

		#region overrides

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="DragDrop"/> object.
		/// </summary>
		/// <param name="o">The object to compare with the current object.</param>
		/// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
		public override bool Equals(object o)
		{
			// Null or any other type compares unequal.
			if (!(o is DragDrop))
			{
				return false;
			}

			DragDrop dragDrop = o as DragDrop;

			// Two wrappers of the same control are equal, which matches GetHashCode.
			return dragDrop.AssociatedControl.Equals (m_associatedControl);
		}

		/// <summary>
		/// <para>Hashes, please see <see cref="object.GetHashCode"/>.</para>
		/// </summary>
		/// <returns><para>Please see <see cref="object.GetHashCode"/>, default hashing mechanism.</para></returns>
		/// <remarks><para>This method returns the hash of the
		/// associated control.
		/// </para></remarks>
		public override int GetHashCode()
		{
			// The hash follows the associated control. Changing AssociatedControl while this
			// object is in a hashed collection changes its hash there.
			return m_associatedControl.GetHashCode();
		}
		#endregion

	}

}
