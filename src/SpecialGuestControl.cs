/*
 * Keeps the visitor present during a visit window. It spawns the guest at scene start if the
 * shared timer is mid-window. It spawns it again whenever the guest is inactive while IsSpwan
 * holds and a rewarded ad is available.
 */
using UnityEngine;

public class SpecialGuestControl : MonoBehaviour {

	public SpecialGuestClass SpecialGuest;
	private SpecialGuestTimer SpecialGuest_Timer;
	private AdsControl Ads_Control;

	// Use this for initialization
	void Start () {
		Ads_Control=(AdsControl)FindObjectOfType(typeof(AdsControl));
		SpecialGuest_Timer=(SpecialGuestTimer)FindObjectOfType(typeof(SpecialGuestTimer));
		if(SpecialGuest_Timer.IsSpwan)
		SpecialGuest.Spwan(SpecialGuest_Timer);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!SpecialGuest.gameObject.activeSelf&&SpecialGuest_Timer.IsSpwan&&Ads_Control.GetRewardAds()){
			SpecialGuest.Spwan(SpecialGuest_Timer);
		}

	}
		
}
