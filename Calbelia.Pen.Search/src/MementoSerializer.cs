/*
 * Saves a Memento as XML to a file under Configuration.LocalApplicationData, named after
 * CriteriaControl, and reads it back. Save ignores any failure. Load returns a default Memento
 * when the file is missing or unreadable.
 */
using System.Xml.Serialization;

namespace Calbelia.Pen.Search
{
	/// <summary>
	/// SEDE.
	/// </summary>
	public class MementoSerializer
	{
		private XmlSerializer m_serializer = new XmlSerializer(typeof(Memento));

		public MementoSerializer()
		{
		}
		public void Save(Memento memento)
		{
			try
			{
				System.IO.StreamWriter w = new System.IO.StreamWriter(this.LongFileName);
				m_serializer.Serialize(w, memento);
				w.Close();
			}
			catch
			{
				// do nothing
			}
		}
		public Memento Load()
		{
			Memento memento;
			if (System.IO.File.Exists(this.LongFileName))
			{
				try
				{
					System.IO.FileStream r = new System.IO.FileStream(this.LongFileName, System.IO.FileMode.Open);
					memento = (Memento)(m_serializer.Deserialize(r));
					r.Close();
				}
				catch
				{
					// A corrupt or locked file resets the panel's settings instead of throwing to
					// the caller.
					memento = new Memento();
				}
			}
			else
			{
				memento = new Memento();
			}
			return memento;
		}

		#region Technical details
		/// <summary>
		/// Evaluated on every Save and Load. It creates the directory first so that the
		/// StreamWriter can open the file.
		/// </summary>
		private string LongFileName
		{
			get
			{
				// get the directory to save the file in
				string path = Configuration.LocalApplicationData;

				// make sure the directory exists
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}

				// final file name
				path = System.IO.Path.Combine(path, typeof(CriteriaControl).Name + ".xml");
				return path;
			}
		}
		#endregion
	}
}
