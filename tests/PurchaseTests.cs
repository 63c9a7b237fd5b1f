/*
 * Checks that the demo handler accepts only the exact test product ID, and that handling a
 * purchase calls FinishPurchase and posts a success message.
 */
using GoogleMobileAds.Api;
using Xunit;

public class PurchaseTests {

	// A result that the ad SDK's test suite would hand in
	class TestPurchase : IInAppPurchaseResult {
		public bool finished;

		public void FinishPurchase() { finished = true; }
	}

	[Fact]
	public void OnlyTheTestSkuIsValidAndAFinishedPurchaseIsReported() {
		GoogleMobileAdsDemoHandler handler = new GoogleMobileAdsDemoHandler();
		Assert.True(handler.IsValidPurchase("android.test.purchased"));
		// This ID differs only in letter case, so the match must be case-sensitive.
		Assert.False(handler.IsValidPurchase("android.test.Purchased"));
		Assert.False(handler.IsValidPurchase(null));
		Assert.Null(handler.AndroidPublicKey);

		TestPurchase purchase = new TestPurchase();
		handler.OnInAppPurchaseFinished(purchase);
		Assert.True(purchase.finished);
		// OutputMessage is static, so other tests that write it could change what this reads.
		Assert.Equal("Purchase Succeeded! Credit user here.", GoogleMobileAdsDemoScript.OutputMessage);
	}
}
