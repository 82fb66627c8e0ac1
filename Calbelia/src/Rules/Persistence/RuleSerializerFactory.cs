using Calbelia.Scripting.Persistence;

namespace Calbelia.Rules.Persistence
{
	/// <summary>
	/// Creates a serializer object (based on the <see cref="Serializer"/> abstract class)
	/// which knows how to serialize and deserialize a <see cref="RuleScript"/> object.
	/// </summary>
	public class RuleSerializerFactory
	{
		/// <summary>
		/// Creates a <see cref="Serializer"/>, capable of serializing and deserializing 
		/// <see cref="RuleScript"/>s
		/// </summary>
		/// <returns>A <see cref="Serializer"/> object</returns>
		public static Serializer Create()
		{
			// for now return just one type
			return new RuleXmlSerializer();
		}
	}
}
