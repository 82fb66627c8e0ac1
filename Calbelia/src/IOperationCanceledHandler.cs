namespace Calbelia
{
	/// <summary>
	/// Represents the method that will handle an operation canceled event.
	/// </summary>
	public delegate void OperationCanceledEventHandler(object sender, OperationCanceledEventArgs e);
}
