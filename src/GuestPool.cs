/*
 * Holds guest instances built from one prototype prefab. Each instance gets its type by having
 * that type's animator controller swapped in. Awake reads GuestDataControl's prefabs, so those
 * must already be loaded. Inactive instances count as free, and the pool grows when none are free.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuestPool : MonoBehaviour
{
	GuestDataControl GuestData_Control;

	public GameObject Guest_Prefabs;
	public List<GameObject> Guest_List = new List<GameObject>();
	public Animator[] Anim_Arr;

	private void Awake() {
		Guest_Prefabs = Resources.Load<GameObject>("Prefabs/Work/Prototype/Prefab");

		GuestData_Control = FindObjectOfType<GuestDataControl>();

		InitAnimArr();
		Spwan();
	}

	void Spwan(){
		// Pre-creates 50 inactive guests.
		for (int i = 0; i < 50; i++) {
            Guest_List.Add( Instantiate(Guest_Prefabs, Vector3.zero, Quaternion.identity));
            Guest_List[i].transform.SetParent(this.transform);
            Guest_List[i].SetActive(false);
        }
	}

	public GameObject GetGuest(int _Index) {
        GameObject Guest_temp;
        for (int i = 0; i < Guest_List.Count; i++)
        {
            if (Guest_List[i].activeSelf == false)
            {
                Guest_temp = Guest_List[i];
				// Re-parents the guest because PlayerControl.Drag moves a carried guest under the
				// player.
				Guest_temp.transform.SetParent(this.transform);
				OverrideAnimationClip(GetEffectiveController(Anim_Arr[_Index]),Guest_temp);
                return Guest_temp;
            }
        }

        // When no guest is free, a new instance is added, so the list can grow past 50; the caller
        // activates it.
        Guest_temp =  Instantiate(Guest_Prefabs, Vector3.zero, Quaternion.identity);
        Guest_temp.transform.SetParent(this.transform);
        Guest_List.Add(Guest_temp);
        OverrideAnimationClip(GetEffectiveController(Anim_Arr[_Index]),Guest_temp);
         return Guest_temp;
    }

	public List<WorkGuestData> SaveTempGuestData() {
        List<WorkGuestData> _DataList = new List<WorkGuestData>();
		// Snapshots only the active guests, each as GuestClass.GetTempData builds it.
		for (int i = 0; i < Guest_List.Count; i++) {
            if (Guest_List[i].activeSelf){
				_DataList.Add(Guest_List[i].GetComponent<GuestClass>().GetTempData());
			}
		}

        return _DataList;
    }

    public void OverrideAnimationClip(RuntimeAnimatorController clip,GameObject _obj)
{
    Animator animator = _obj.GetComponent<Animator>();
    // A fresh override with no clip replacements, so the instance plays the type's base
    // controller.
    AnimatorOverrideController overrideController = new AnimatorOverrideController();
    overrideController.runtimeAnimatorController = clip;
    animator.runtimeAnimatorController = overrideController;
}

	public RuntimeAnimatorController GetEffectiveController(Animator animator)
	{
		RuntimeAnimatorController controller = animator.runtimeAnimatorController;
		AnimatorOverrideController overrideController = controller as AnimatorOverrideController;

		// Unwraps nested overrides until a plain controller is reached.
		while(overrideController != null)
		{
			controller = overrideController.runtimeAnimatorController;
			overrideController = controller as AnimatorOverrideController;
		}

		return controller;
	}

    void InitAnimArr () {
		Anim_Arr = new Animator[GuestData_Control.GuestPrefab_Arr.Length];
		for (int i = 0; i < Anim_Arr.Length; i++) {
			Anim_Arr[i] = GuestData_Control.GuestPrefab_Arr[i].GetComponent<Animator>();
		}
	}


	public GameObject GetGuestToPos(Vector2 _Pos) {
		GameObject temp = null;
		// Only guests closer than 5 units in x and y count; it returns the nearest one, or null.
		float LastDis = 5.0f;
		for (int i = 0; i < Guest_List.Count; i++) {
			if (Guest_List[i].activeSelf){
				float Dis = Vector2.Distance(_Pos, new Vector2(Guest_List[i].transform.position.x, Guest_List[i].transform.position.y));
				if (LastDis > Dis) {
					LastDis = Dis;
					temp = Guest_List[i];
				}
			}
		}
		return temp;
	}

	public GameObject GetGuestToList() {
		GameObject temp = null;
		for (int i = 0; i < Guest_List.Count; i++) {
			if (Guest_List[i].activeSelf){
				// Returns the last active guest in list order with |x| below 2.36, or null.
				if(Mathf.Abs(Guest_List[i].transform.position.x) < 2.36f){
					temp = Guest_List[i];
				}
			}
		}
		return temp;
	}
}
