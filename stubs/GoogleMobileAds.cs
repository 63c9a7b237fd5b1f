/*
 * Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), which can't be had here: only the
 * purchase types that the game's handler implements and calls. It makes no purchase of its own,
 * so nothing is ever paid here.
 */
namespace GoogleMobileAds.Api {

	public interface IInAppPurchaseResult {
		void FinishPurchase();
	}

	public interface IInAppPurchaseHandler {
		bool IsValidPurchase(string sku);
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
		string AndroidPublicKey { get; }
	}
}
