/*
 * Holds the single active work buff and its 30-second countdown, and refuses a new buff while one
 * is running. When the Work scene loads, it shows the remaining time again on the timer display.
 */
using UnityEngine;

public class WorkBuffTimer : MonoBehaviour {

	public int Workbuff;
	public float timer;
	public int PublicityPoint;

	// Use this for initialization
	void Start () {
		PublicityPoint=60;
		Workbuff=0;
	}

	void Update () {
		if(Workbuff>0){
			timer-=Time.deltaTime;
			if(timer<=0){
				Workbuff=0;
			}
		}
	}

	public void SetBuff(int _Index){
		if(Workbuff==0){
			Workbuff=_Index;	
			timer=30f;	
			SetBuffTimerDisplay();		
		}
		else{
			print("已有狀態中無法再次疊加");
		}		
	}

	/// <summary>
	/// Counts down and wraps. Starting from 60, a call at 1 drops to 0, which resets to 60, so the
	/// returned values cycle through 59 down to 1 and then 60.
	/// </summary>
	public int LessPublicityPoint(){
		PublicityPoint--;
		if(PublicityPoint<1)
			PublicityPoint=60;
		return PublicityPoint;
	}

	public void OnLevelWasLoaded(int level) {
		if(Application.loadedLevelName=="Work"){
			if(Workbuff>0)
				SetBuffTimerDisplay();
		}
	}

	public void SetBuffTimerDisplay(){
		TimerDisplayControl TimerDisplay_Control =(TimerDisplayControl)FindObjectOfType(typeof(TimerDisplayControl));
		TimerDisplay_Control.setTimerDisplay(Workbuff,timer);
	}

}
