/*
 * Tab strip for the work items. Clicking tab i gives only that tab the selected sprite and loads
 * item i + 1 into WorkItemControl. Tab 0 is selected at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorkBookMarkControl : MonoBehaviour {

	private WorkItemControl WorkItem_Control;
	public Image[] WorkBookMark_Arr;
	public Sprite[] BookMarkImage_Arr;

	// Use this for initialization
	void Start () {
		WorkItem_Control=(WorkItemControl)FindObjectOfType(typeof(WorkItemControl));
		OnClick(0);
	}

	// Update is called once per frame
	void Update () {
	}

	public void OnClick(int _Index){
		for(int i=0;i<WorkBookMark_Arr.Length;i++){
			WorkBookMark_Arr[i].sprite=BookMarkImage_Arr[0];
		}
		WorkBookMark_Arr[_Index].sprite=BookMarkImage_Arr[1];
		WorkItem_Control.SetItemIndex(_Index+1);
	}
}
