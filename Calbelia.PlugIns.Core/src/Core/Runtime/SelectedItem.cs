using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.PlugIns.Core.Runtime
{
    /// <summary>
    /// Specifies one selected object.
    /// </summary>
    [System.Serializable] 
    public class SelectedItem : ISelectedItem
    {
        private object      m_object;
        private object[]    m_parameters;

        /// <summary>
        /// Selected object.
        /// </summary>
        public object Object
        {
            get { return m_object; }
        }

        /// <summary>
        /// Initializes the SelectedItem.
        /// </summary>
        /// <param name="obj">Selected object.</param>
        /// <param name="parameters">Additional parameters.</param>
        public SelectedItem(object obj, object[] parameters)
        {
            m_object     = obj;
            // The array is stored as given and not copied, so later changes by the caller show
            // through Parameters.
            m_parameters = parameters;
        }

        /// <summary>
        /// Initializes the SelectedItem with no additional parameters.
        /// </summary>
        /// <param name="obj">Selected object.</param>
        public SelectedItem(object obj) : this(obj, new object[0])
        {
        }

        /// <summary>
        /// Additional parameters associated with this selection.
        /// </summary>
        public object[] Parameters
        {
            get { return m_parameters; }
        }
    }

    /// <summary>
    /// Specifies a selection of objects.
    /// </summary>
    [System.Serializable] 
    public class Selection : ISelection
    {
        private ISelectedItem[] m_selectedItems;

        /// <summary>
        /// Empty selection.
        /// </summary>
        public static ISelection Empty
        {
            // Every call returns a new instance, so two Empty selections are never the same
            // reference.
            get { return new Selection(new ISelectedItem[0]); }
        }

        /// <summary>
        /// Initializes the new selection.
        /// </summary>
        /// <param name="selectedItems">Selected items.</param>
        public Selection(ISelectedItem[] selectedItems)
        {
            // The array is stored without copying or a null check; a null argument gives a
            // Selection whose SelectedItems is null.
            m_selectedItems = selectedItems;
        }

        /// <summary>
        /// Selected item array.
        /// </summary>
        public ISelectedItem[] SelectedItems
        {
            get { return m_selectedItems; }
        }
    }
}
