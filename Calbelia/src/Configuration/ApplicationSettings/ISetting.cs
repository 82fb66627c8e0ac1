namespace Calbelia.Configuration.ApplicationSettings
{
	using System;

	//if-def-doc-ref
	/// <summary class="technical">
	/// This interface describes the mandatory properties a setting object must
	/// implements. Ids identify different setting. Each value reference the actual
	/// information encapsulated by the setting object. Ids and values are object typed
	/// to allow arbitrary setting.
	/// </summary>
	//end-def-doc
	public interface ISetting
	{
		/// <summary>
		/// Gets the setting id by which the engine identifies it uniquely
		/// </summary>
		Guid Id
		{
			// The id must be unique, because the engine identifies the setting by it.
			get;
		}

		/// <summary>
		/// Gets the setting value
		/// </summary>
		object Value
		{
			// Typed as object, so callers must cast the value to the setting's actual type.
			get;
		}
	}
}
