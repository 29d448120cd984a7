// Stand-in for the ads manager and the ad, rating, store and share services behind it: each call
// prints what it was asked to show.
using UnityEngine;

public class IntegerAdsManager {

	public static IntegerAdsManager Instance = new IntegerAdsManager ();

	public void ShowPopupAd (GameState state) {
		MonoBehaviour.print ("Ads: popup ad for " + state);
	}

	public void ShowAd (GameState state) {
		MonoBehaviour.print ("Ads: ad for " + state);
	}

	public void ShowRatePopup () {
		MonoBehaviour.print ("Ads: rate popup");
	}

	public void ShowMoreGames () {
		MonoBehaviour.print ("Ads: more games");
	}

	public void Share () {
		MonoBehaviour.print ("Ads: share");
	}
}
