/*
 * Callback signatures for interstitial ads: the internal ones take an int uniqueId, the public
 * ones do not, and the error variants add a string error message.
 */
namespace AudienceNetwork
{	
	internal delegate void FBInterstitialAdBridgeErrorExternalCallback (int uniqueId, string error);
	/// <summary>
	/// Error callback.
	/// </summary>
	public delegate void FBInterstitialAdBridgeErrorCallback (string error);

	internal delegate void FBInterstitialAdBridgeExternalCallback (int uniqueId);

	/// <summary>
	/// Callback.
	/// </summary>
	public delegate void FBInterstitialAdBridgeCallback ();
}
