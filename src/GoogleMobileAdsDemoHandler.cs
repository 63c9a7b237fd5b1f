/*
 * Handles in-app purchases for the Google Mobile Ads test flow. A purchase counts as valid only
 * when its SKU equals the single listed test SKU, and a finished purchase is completed and
 * reported through a status message.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler {
  private readonly string[] validSkus = { "android.test.purchased" };

  // This method is invoked when a user has an outstanding purchase.
  // In this method, indicate to Mediation Test Suite whether the sku is a valid purchase
  public bool IsValidPurchase(string sku) {
    // The comparison is exact and case-sensitive, so a null or unlisted SKU matches nothing and
    // the method returns false.
    foreach (string validSku in this.validSkus) {
      if (sku == validSku) {
        return true;
      }
    }
    return false;
  }

  // This method is when a purchase has been successfully made. In this method,
  // credit the user with the purchase they've just made and call FinishPurchase
  // when complete
  public void OnInAppPurchaseFinished(IInAppPurchaseResult result) {
    result.FinishPurchase();
    GoogleMobileAdsDemoScript.OutputMessage = "Purchase Succeeded! Credit user here.";
  }

  // This method returns the Android Public Key to verify the behaviour in a debug session.
  public string AndroidPublicKey {
    get { return null; }
  }
}
