/*
 * Callback signatures for ad views: the internal ones take an int uniqueId, the public ones do
 * not, and the error variants also take a message string.
 */
namespace AudienceNetwork
{
	internal delegate void FBAdViewBridgeErrorExternalCallback (int uniqueId, string error);
	/// <summary>
	/// Error callback.
	/// </summary>
	public delegate void FBAdViewBridgeErrorCallback (string error);

	internal delegate void FBAdViewBridgeExternalCallback (int uniqueId);
	/// <summary>
	/// Callback.
	/// </summary>
	public delegate void FBAdViewBridgeCallback ();
}
