/*
 * Pairs a tag id with an action id, both set by the constructor and read through properties.
 * ToString shows them as 'tagId' => actionId.
 */
using System;

namespace Calbelia.Pen.Ink.IoTags {
	[Serializable]
	public class TagInfoId {   
		#region Protected Fields
		protected string m_tagId;
		protected string m_actionId;
		#endregion
		#region Public Properties
		public TagInfoId(string tagId, string actionId) {
			m_tagId = tagId;
			m_actionId = actionId;
		}

		public string TagId {
			get {
				return m_tagId;
			}
		}
		public string ActionId {
			get {
				return m_actionId;
			}
		}
		#endregion
		#region Override System.Object
		/// <summary>
		/// string formating used for developper awareness'
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			return string.Format("'{0}' => {1}", m_tagId, m_actionId);
		}
		#endregion
	}
}
