namespace Calbelia.Configuration.ApplicationSettings
{
	using 
		Calbelia.Runtime.Remoting;

	//if-def-doc-ref
	/// <summary class="technical">
	/// This interface describes properties of Calbelia configuration entity.
	/// These properties are exported outside of the process containing the configuration
	/// entity through the .Net remoting framework.
	/// </summary>
	//end-def-doc
	public interface IEngine: IEventSender, IRemoteObject
	{
		/// <summary>
		/// Exported through remoting, so calling Exit affects every process connected to the
		/// engine.
		/// </summary>
		void Exit();
	}

	/// <summary>
	/// Describes events that may be fired by a <see cref="Calbelia.Configuration.ApplicationSettings.IEngine"/>.
	/// </summary>
	public enum SettingsEngineEvent
	{
		/// <summary>
		/// Fired when a registered setting is modified in the engine's target
		/// configuration instance
		/// </summary>
		SettingChanged = 0,
	}
}
