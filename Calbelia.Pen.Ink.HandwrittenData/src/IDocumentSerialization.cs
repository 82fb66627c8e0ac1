using System;
using Calbelia.ExtensionInterface;
using Calbelia.IO;

namespace Calbelia.Pen.Ink.HandwrittenData
{
	/// <summary>Serializable document interface.</summary>
	public interface IDocumentSerialization
	{
		/// <summary>Loads document from file.</summary>
		IDocument	Load(string path);
		/// <summary>Loads document from file.</summary>
		IDocument	Load(string path, ModelType model);
		/// <summary>Loads document from memory.</summary>
		void		Load(IDocument doc);
		/// <summary>Loads document from memory.</summary>
		void		Load(IDocument doc, ModelType model);


		/// <summary>Saves document as current version.</summary>
		void			Save(string path, IDocument doc);

		/// <summary>Saves document as given version.</summary>
		void			Save(string path, IDocument doc, Calbelia.IO.FileVersion version);

		/// <summary>Saves document as current version.</summary>
		void			Save(string path, IDocument doc, bool compressed);

		/// <summary>Saves document as given version.</summary>
		void			Save(string path, IDocument doc, Calbelia.IO.FileVersion version, bool compressed);
	}
}
