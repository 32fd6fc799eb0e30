namespace AudienceNetwork
{
	/// <summary>
	/// Calllback
	/// </summary>
	public delegate void FBNativeAdHandlerValidationCallback(bool success);
}
