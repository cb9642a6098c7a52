/*
 * Runs the global visit cycle. After every 180 seconds of unpaused time it checks for a rewarded
 * ad. If one is ready, it opens a 15-second window with its own music; if not, it waits another
 * full period.
 */
using UnityEngine;

public class SpecialGuestTimer : MonoBehaviour {

	public bool IsStop,IsSpwan;
	public float Timer;
	private float WaitTime=180f;//三分鐘
	public BGMControl BGM_Control;
	public AdsControl Ads_Control;

	// Use this for initialization
	void Start () {
		IsStop=false;
		Timer=WaitTime;
		BGM_Control=(BGMControl)FindObjectOfType(typeof(BGMControl));
		Ads_Control=(AdsControl)FindObjectOfType(typeof(AdsControl));
	}
	
	// Update is called once per frame
	void Update () {
		if(!IsStop){
			Timer-=Time.deltaTime;
			if(Timer<=0f){
				if(!IsSpwan){
					if(Ads_Control.GetRewardAds()){
						IsSpwan=true;
						Timer=15f;
						BGM_Control.SetBGM("BGM_11");
					}
					else{
						Timer=WaitTime;
					}
				}
				else{	
					IsSpwan=false;
					Timer=WaitTime;
					BGM_Control.ResetBGM();
				}
			}
		}
	}

	/// <summary>
	/// Only the Main and Work scenes let the countdown run, and any other scene pauses it. Entering
	/// one of them during a visit replays the visit music.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		if(Application.loadedLevelName=="Main"||Application.loadedLevelName=="Work"){
			IsStop=false;
			if(IsSpwan){
				BGM_Control.SetBGM("BGM_11");
			}
		}
		else{
			IsStop=true;
		}
	}

	//計時到出現人後，抽到廣告會走到它面前，摸它會看廣告領取折價券
}
