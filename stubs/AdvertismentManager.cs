// Stand-in for the ad service: there is no ad network here, so the banner is only logged as closed.
using UnityEngine;

public class AdvertismentManager : MonoBehaviour
{
	public void CloseBannerAds()
	{
		Debug.Log("Banner ads closed");
	}
}
