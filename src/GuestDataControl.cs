/*
 * In Awake, loads guest stats, per-chapter spawn weights and guest prefabs from Resources,
 * replacing any Inspector values.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

[System.Serializable]
public class GuestData
{
	public int ID;
	public int Money;
	public int Achievement;
}

public class GuestDataControl : MonoBehaviour
{
	public TextAsset Guest_WorkData_Json;
	public TextAsset Guest_Weights_Json;
	public GameObject[] GuestPrefab_Arr;
	/// <summary>
	/// Indexed by guest type, the same index that GuestPool uses for animators.
	/// </summary>
	public List<GuestData> Guest_WorkData_List = new List<GuestData>();
	/// <summary>
	/// Indexed by Player_Data.Chapter in RandomHelperControl.
	/// </summary>
	public List<GuestWeight> Guest_Weights_List = new List<GuestWeight>();

	private void Awake() {
		Guest_WorkData_Json  = Resources.Load ("TextAsset/Guest/Guest_WorkData") as TextAsset;
		Guest_WorkData_List = JsonMapper.ToObject<List<GuestData>>(Guest_WorkData_Json.text);

		Guest_Weights_Json  = Resources.Load ("TextAsset/Guest/Guest_Weights") as TextAsset;
		Guest_Weights_List = JsonMapper.ToObject<List<GuestWeight>>(Guest_Weights_Json.text);

		// The order of these prefabs decides which animator controller each type index gets in
		// GuestPool.
		GuestPrefab_Arr = Resources.LoadAll<GameObject>("Prefabs/Work/Guest");
	}

}
