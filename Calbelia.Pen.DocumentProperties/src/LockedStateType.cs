namespace Calbelia.Pen.DocumentProperties
{
	/// <summary>Whether the document's properties can be changed: not, all, or only some of them.</summary>
	public enum LockedStateType
	{
		False,
		True,
		Partially
	}

	/// <summary>A yes/no property value shown through BooleanTypeConverter.</summary>
	public enum BooleanType
	{
		False = 0,
		True = 1
	}
}
