/*
 * Internal contract for ad settings: registering test device IDs and setting a URL prefix.
 */
using UnityEngine;

namespace AudienceNetwork
{
	interface IAdSettingsBridge
	{
		void addTestDevice (string deviceID);
		void setUrlPrefix (string urlPrefix);
	}
}
