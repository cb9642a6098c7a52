/*
 * Draws guest types by weight from the current chapter's GuestWeight row, using RandomTool.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class RandomHelperControl : MonoBehaviour {

	LocalDataControl LocalData_Control;
	GuestDataControl GuestData_Control;
	public List<RandomTool.RandomObject> RandomList = new List<RandomTool.RandomObject>();

	private void Awake() {
		LocalData_Control = FindObjectOfType<LocalDataControl>();
		GuestData_Control = FindObjectOfType<GuestDataControl>();
		SetRandomList (GuestData_Control.Guest_Weights_List[LocalData_Control.Player_Data.Chapter]);
	}

	public int GetRandomValue () {
		// Draws one entry and returns its type index.
		List<RandomTool.RandomObject> Temp = RandomTool.RandomHelper.GetRandomList(RandomList, 1);
		return Temp[0].Value;
	}

	public void SetRandomList (GuestWeight _Data) {
		RandomList.Clear();

		// Only types with a weight above 0 are added, with Value set to the type index. For
		// example, weights 0, 3, 1 add the entries {1, 3} and {2, 1}.
		for(int i = 0 ; i < 8 ; i ++ ){
			if(_Data.GetValue(i)>0){
				RandomTool.RandomObject TempObj = new RandomTool.RandomObject();
				TempObj.Value = i;
				TempObj.Weight = _Data.GetValue(i);
				RandomList.Add(TempObj);
			}
		}
		
	}
}
