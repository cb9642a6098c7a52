/*
 * Compares the saved work timestamp with the current time so that guests can be spawned for the
 * time the player was away. BackMain saves the guests and the time on leaving and returns to Main.
 */
using UnityEngine;
using System;

public class WorkTimeDataControl : MonoBehaviour {

	private GuestControl Guest_Control;
	private LocalDataControl LocalData_Control;
	private int CurrentTime;
	private int TempInt;

	// Use this for initialization
	void Start () {
		Guest_Control=(GuestControl)FindObjectOfType(typeof(GuestControl));
		LocalData_Control=(LocalDataControl)FindObjectOfType(typeof(LocalDataControl));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BackMain(){
		LocalData_Control.SaveTempGuestList();
		LocalData_Control.SavePlayerWorkTime();
		FindObjectOfType<BGMControl>().SetBGM("BGM_02");
		FindObjectOfType<SenceFadeEffect>().FadeOut();
	}

	public void GetCurrentTime(){

		CurrentTime=DateTimeToStamp(DateTime.Now);
		// WorkTime is stored as a string of whole seconds, and int.Parse throws if it is not
		// numeric.
		var OldTime=int.Parse(LocalData_Control.Player_Data.WorkTime);
		var RefreshTime=OldTime<CurrentTime?CurrentTime:OldTime;	
		LocalData_Control.SavePlayerWorkTime();	
		var Interval=CurrentTime-OldTime;

		// Guests spawn only when the clock has moved past the saved time. If the saved value is
		// equal or later, nothing spawns.
		if(RefreshTime!=OldTime){
			Guest_Control.SpawnLastTimeGuest(Interval);
		}
	}

	public static int DateTimeToStamp(DateTime time)  
	{  
		// Returns the seconds elapsed since the Unix epoch, with the epoch converted to local
		// time.
		var start = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); 
		return (int)(time - start).TotalSeconds;  
	}  

	private DateTime StampToDateTime(string timeStamp)  
	{  
		var start = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区  
		// Appending seven zeros multiplies the seconds by 10^7, which turns them into TimeSpan
		// ticks of 100 ns each.
		long lTime = long.Parse(timeStamp + "0000000");  
		var toNow = new TimeSpan(lTime);  
		return start.Add(toNow);  
	}  


}
