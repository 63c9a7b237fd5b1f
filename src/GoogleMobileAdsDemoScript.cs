/*
 * Holds the status message that the purchase handler reports.
 */
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public static string OutputMessage;
}
