namespace Calbelia
{
	/// <summary>
	/// Represents the signature for a fatal exception handler.
	/// </summary>
	public delegate void FatalExceptionHandler(FatalException e);
}
