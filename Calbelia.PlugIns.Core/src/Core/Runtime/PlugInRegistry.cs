using System.Collections;

using Calbelia.PlugIns.Core.Runtime;
using Calbelia.PlugIns.Core.Runtime.Metadata;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.PlugIns.Core.Runtime
{
    /// <summary>
    /// The container for result of <see cref="Plugger.Scan"/>.
    /// </summary>
    public class PlugInRegistry : IEnumerable
    {
        /// <summary>
        /// Keyed by manifest id, so both enumeration and integer indexing follow the sort order of
        /// the ids, not the order in which plug-ins were added.
        /// </summary>
        private SortedList m_plugInInfos;

        /// <summary>
        /// Initialize the registry.
        /// </summary>
        public PlugInRegistry()
        {
            m_plugInInfos = new SortedList();
        }

        /// <summary>
        /// Return the number of plugins
        /// </summary>
        public int Count
        {
            get { return m_plugInInfos.Count; }
        }

        /// <summary>
        /// Return true if the PlugIn with the specified name is found.
        /// </summary>
        /// <param name="plugInId"></param>
        /// <returns></returns>
        public bool Contains(string plugInId)
        {
            Require.IsNotNull(plugInId, "plugInId");
            // Case-sensitive, because SortedList uses the default string comparer.
            return m_plugInInfos.Contains(plugInId);
        }

        /// <summary>
        /// Return the PlugIn metadata for the PlugIn with the specified id.
        /// </summary>
        /// <remarks>
        /// Returns null if the PlugIn is not found.
        /// </remarks>
        /// <param name="plugInId">Id of the PlugIn whose metadata
        /// are requested.</param>
        public PlugInInfo this[string plugInId]
        {
            get 
            {
                // An unknown id returns null instead of throwing; a null id still fails the
                // Require in Contains.
                if (!Contains(plugInId))
                    return null;

                return (PlugInInfo) m_plugInInfos[plugInId];
            }
        }

        /// <summary>
        /// Return the PlugIn metadata at the specified index in the list.
        /// </summary>
        /// <param name="index">Index in the list of the PlugIn whose metadata are requested.</param>
        public PlugInInfo this[int index]
        {
            get 
            {
                // PreCondition
                Require.IsTrue(index >= 0, string.Format("index {0} must be positive", index), typeof(System.ArgumentException));

                // Valid indices are 0 to Count-1; with an empty registry every index fails this
                // check.
                Require.IsTrue(index < Count, string.Format("index {0} must be less than Count {1}", index, Count), typeof(System.ArgumentException));

                return (PlugInInfo) m_plugInInfos.GetByIndex(index);
            }
        }
        
        /// <summary>
        /// Return an enumerator over the PlugIns.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public IEnumerator GetEnumerator()
        {
            // Each enumerated item is a PlugInInfo, in id order. Changing the registry during
            // enumeration invalidates the enumerator.
            return m_plugInInfos.Values.GetEnumerator();
        }

        /// <summary>
        /// Clear the registry of all its PlugInInfos.
        /// </summary>
        /// <remarks>
        /// <p>Use with caution, as it may create memory leak if PlugIns are plugged into the engine.</p>
        /// </remarks>
        public void Clear()
        {
            // Only the entries are dropped. Plugged plug-ins are neither disposed nor unloaded, so
            // call UnPlug on them first if needed.
            m_plugInInfos.Clear();
        }

        /// <summary>
        /// Add the specified PlugInInfo in the registry.
        /// </summary>
        /// <param name="plugInInfo"></param>
        public void Add(PlugInInfo plugInInfo)
        {
            // Manifest ids must be unique; adding a second plug-in with the same id fails the
            // Require before the SortedList is touched.
            Require.IsTrue(!Contains(plugInInfo.Manifest.Id));

            m_plugInInfos.Add(plugInInfo.Manifest.Id, plugInInfo);
        }

        /// <summary>
        /// Remove the specified PlugInInfo of the registry.
        /// </summary>
        /// <param name="plugInInfo">PlugInInfo to remove.</param>
        public void Remove(PlugInInfo plugInInfo)
        {
            // An unknown plug-in raises NoPlugInException instead of being ignored.
            Require.IsTrue(
                Contains(plugInInfo.Manifest.Id), 
                string.Format("Missing PlugIn {0}", plugInInfo.Manifest.Id), 
                typeof(NoPlugInException));

            // Removal goes by manifest id, so any PlugInInfo with the same id removes the
            // registered entry.
            m_plugInInfos.Remove(plugInInfo.Manifest.Id);
        }
    }
}
