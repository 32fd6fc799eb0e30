/*
 * Callback signatures for native ads: the internal ones take an int uniqueId, the public ones do
 * not, and the error variants add a string error message.
 */
namespace AudienceNetwork
{
	internal delegate void FBNativeAdBridgeErrorExternalCallback (int uniqueId, string error);
	/// <summary>
	/// Error callback.
	/// </summary>
	public delegate void FBNativeAdBridgeErrorCallback (string error);

	internal delegate void FBNativeAdBridgeExternalCallback (int uniqueId);
	/// <summary>
	/// Callback.
	/// </summary>
	public delegate void FBNativeAdBridgeCallback ();
}
