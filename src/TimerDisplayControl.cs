/*
 * Counts down up to three buff timers, showing each in whole seconds and hiding its popup once it
 * reaches zero. setTimerDisplay shows the popup for an index and starts its count.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerDisplayControl : MonoBehaviour {

	public PopupEffect[] TimerDisplay_Arr;
	public Text[] Text_Arr;
	public float[] Timer_Arr=new float[3];

	void Start () {

	}

	void FixedUpdate () {
		for(int i=0;i<Timer_Arr.Length;i++){
			if(Timer_Arr[i]>0){
				Timer_Arr[i]-=Time.deltaTime;
				Text_Arr[i].text=Timer_Arr[i].ToString("#");
			}
			else{
				if(TimerDisplay_Arr[i].gameObject.activeSelf){
					Text_Arr[i].text="0";
					TimerDisplay_Arr[i].gameObject.SetActive(false);
				}
			}
				
		}

	}

	public void setTimerDisplay(int _Index,float _timer){
		TimerDisplay_Arr[_Index].SetPopup();
		Timer_Arr[_Index]=_timer;
	}
}
