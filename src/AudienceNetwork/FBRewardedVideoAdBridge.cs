/*
 * Callback signatures for rewarded video ads: the internal ones take an int uniqueId, the public
 * ones do not, and the error variants add a string error message.
 */
namespace AudienceNetwork
{
	internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback (int uniqueId, string error);
	/// <summary>
	/// Error callback.
	/// </summary>
	public delegate void FBRewardedVideoAdBridgeErrorCallback (string error);

	internal delegate void FBRewardedVideoAdBridgeExternalCallback (int uniqueId);
	/// <summary>
	/// Callback.
	/// </summary>
	public delegate void FBRewardedVideoAdBridgeCallback ();
}
