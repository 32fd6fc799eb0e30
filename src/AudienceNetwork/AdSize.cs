namespace AudienceNetwork
{
	/// <summary>
	/// Stored values are read by native code, so adding entries must keep these numbers.
	/// </summary>
	public enum AdSize
	{
		// The values cant change because the underlying implementation depends on these exact values
		BANNER_HEIGHT_50 = 0,
		BANNER_HEIGHT_90 = 1,
		RECTANGLE_HEIGHT_250 = 2
	}
}
