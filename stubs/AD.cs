// A plain stand-in for the interstitial-ad component (the ad service is not rebuilt): MYGameManger
// finds it on the scene object named "AD", and each call prints one line.
using UnityEngine;

public class AD : MonoBehaviour {
	public void RequestInterstitial () {
		Debug.Log ("AD: interstitial requested");
	}
	public void ShowInterstitial () {
		Debug.Log ("AD: interstitial shown");
	}
}
