/*
 * Keeps the work scene stocked with guests from the pool. At start it spawns 20 guests or restores
 * the saved ones, and after that it spawns on a timer set by WorkBuff_Timer.Workbuff. Each spawn
 * draws a weighted type from RandomHelperControl and applies the GuestData at that type index.
 * CurrentNum rises with each spawn and falls through Clean when a guest is carried off.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuestControl : MonoBehaviour
{
	public RandomHelperControl RandomHelper_Control;
	public LocalDataControl LocalData_Control;
	WorkTimeDataControl WorkTimeData_Control;
	WorkBuffTimer WorkBuff_Timer;
	GuestDataControl GuestData_Control;
	GuestPool Guest_Pool;

	public Transform[] SpawnPos_Arr;

	public int CurrentNum;
	public float Timer;
	float Unit;
	int MaxNme = 20;

	private void Awake() {
		LocalData_Control = FindObjectOfType<LocalDataControl>();
		RandomHelper_Control = FindObjectOfType<RandomHelperControl>();
		WorkBuff_Timer = FindObjectOfType<WorkBuffTimer>();
		GuestData_Control = FindObjectOfType<GuestDataControl>();
		Guest_Pool = FindObjectOfType<GuestPool>();
		WorkTimeData_Control = FindObjectOfType<WorkTimeDataControl>();

		Timer = 0;
		Unit = 30;
	}

	void Start ()
	{
		if(LocalData_Control.IsFirst){
			for(int i = 0 ; i <MaxNme ; i ++){
				SpawnOneGuest();
			}
			LocalData_Control.IsFirst = false;
		}else{
			SetTempGuest(LocalData_Control.TempGuestList);
            WorkTimeData_Control.GetCurrentTime();
		}
		
	}

	void Update() {
		Timer += Time.deltaTime;
		// Buff 0 spawns a wave every 30 seconds, up to 20 guests. Buff 1 spawns one per second, up
		// to 50. Buff 2 spawns two per second with the limit checked once, so 49 can become 51.
		if(WorkBuff_Timer.Workbuff == 0){
			if(Timer > Unit){
					if(CurrentNum < MaxNme){
						SpawnWaveGuest();
					}
				Timer = 0;
			}			
		}else if(WorkBuff_Timer.Workbuff == 1){
			if(Timer > 1){
				if(CurrentNum < 50 )
					SpawnOneGuest();
				Timer = 0;
			}
		}else if(WorkBuff_Timer.Workbuff == 2){
			if(Timer > 1){
				if(CurrentNum < 50 ){
					SpawnOneGuest();	
					SpawnOneGuest();	
				}
				Timer = 0;
			}
		}			
	}

	public void Clean(){
		CurrentNum --;
	}

	void SpawnOneGuest(){
        CurrentNum++;

		int Value = RandomHelper_Control.GetRandomValue();
		LocalData_Control.OpenIllustrated(0,Value);
		
        GameObject Guest_temp = Guest_Pool.GetGuest(Value);
        Guest_temp.transform.position = SpawnPos_Arr[Random.Range(0, SpawnPos_Arr.Length)].position;
        Guest_temp.SetActive(true);
        // Guest_WorkData_List is indexed by type, so its order must match the pool's animator
        // order.
        Guest_temp.GetComponent<GuestClass>().SetData(GuestData_Control.Guest_WorkData_List[Value]);
    }

	void SpawnOneGuest(int _Type,Vector3 _Pos){
        CurrentNum++;

        GameObject Guest_temp = Guest_Pool.GetGuest(_Type);
        Guest_temp.transform.position = _Pos;
        Guest_temp.SetActive(true);
        Guest_temp.GetComponent<GuestClass>().SetData(GuestData_Control.Guest_WorkData_List[_Type]);
    }

	public void SpawnWaveGuest(){
		for(int i = 0 ; i < 4 ; i ++){
				if(CurrentNum < MaxNme){
					SpawnOneGuest();
			}
		}
	}

	public void SpawnLastTimeGuest(int _Value){
		int WaveNum = 0;
		// Converts elapsed seconds into waves: 95 seconds gives floor(95 / 30) = 3 waves, each
		// capped at 20 guests. Under 30 seconds, the time is carried into Timer instead.
		if(_Value < Unit){
			Timer = _Value;
		}else{
			WaveNum = (int)Mathf.Floor(_Value / Unit);
		}

		for(int i = 0 ; i < WaveNum ; i ++){
			SpawnWaveGuest();
		}
	}

	public void SetTempGuest (List<WorkGuestData> _DataList) {
		if(_DataList.Count < 1){
			return;
		}

		for(int i = 0 ; i < _DataList.Count ; i ++){
			// The strings written by GuestClass.GetTempData are parsed back into floats here.
			Vector3 Pos = new Vector3(float.Parse(_DataList[i].Pos_X), float.Parse(_DataList[i].Pos_Y), float.Parse(_DataList[i].Pos_Z));
        	SpawnOneGuest(_DataList[i].Type, Pos);
		}
	}

    public List<WorkGuestData> SaveTempGuestData() {
        return Guest_Pool.SaveTempGuestData();
	}
}
