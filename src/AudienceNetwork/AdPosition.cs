namespace AudienceNetwork
{
	/// <summary>
	/// Numeric values are passed to the native layer and must stay fixed.
	/// </summary>
	public enum AdPosition
	{
		// The values are implementation dependent so we use AdPosition enum type to
		// make that explicit and hide the implementation from the public API.
		CUSTOM = 0,
		TOP = 1,
		BOTTOM = 2
	}
}
