// Stand-in for the ads plug-in (AdMob): no ad service is reached; it only prints what would show.
using System;
using UnityEngine;

/// <summary>
/// Answers the menu's ShowAdmobBanner and ShowAdmobInter messages.
/// </summary>
public class AdmobAds : MonoBehaviour {
	void ShowAdmobBanner () {
		Console.WriteLine ("Ad: a banner would show");
	}

	void ShowAdmobInter () {
		Console.WriteLine ("Ad: an interstitial would show");
	}
}
