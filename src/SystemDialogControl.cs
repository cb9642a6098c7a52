/*
 * Chains messages through one DialogClass by rewiring the SelectA click listener after each step.
 * The first time a round ends while OneStoryOver is 1, it sets that pref to 2 and walks through
 * two unlock messages before closing. Later rounds only close the dialog. Finishing every story
 * hands control to MainPageControl.
 */
using UnityEngine;
using UnityEngine.UI;

public class SystemDialogControl : MonoBehaviour {

	private LocalDataControl LocalData_Control;
	public DialogClass Dialog;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void FirstOneOverMessage(){
		Dialog.SetMessage("恭喜你完成本輪遊戲");
		if(PlayerPrefs.GetInt("OneStoryOver")==1){
			PlayerPrefs.SetInt("OneStoryOver",2);
			Dialog.SelectA.onClick.RemoveAllListeners();
			Dialog.SelectA.onClick.AddListener(()=>{SetMessageA();});
		}	
		else{
			Dialog.SelectA.onClick.AddListener(()=>{HideDialog();});
		}
	}

	public void AllOverMessage(){
		Dialog.SetMessage("恭喜你完成所有劇情");
		Dialog.SelectA.onClick.RemoveAllListeners();
		Dialog.SelectA.onClick.AddListener(()=>{SetAllOverMessage();});
	}

	public void SetMessageA(){
		Dialog.SetMessage("時光回朔功能開啟\n 金錢獲得量兩倍");
			Dialog.SelectA.onClick.RemoveAllListeners();
		Dialog.SelectA.onClick.AddListener(()=>{SetMessageB();});
	}


	public void SetMessageB(){
		Dialog.SetMessage("旅行功能開啟");
		Dialog.SelectA.onClick.RemoveAllListeners();
		Dialog.SelectA.onClick.AddListener(()=>{HideDialog();});
	}


	public void SetAllOverMessage(){
		var TopBtn_Control=(MainPageControl)FindObjectOfType(typeof(MainPageControl));
		TopBtn_Control.JumpToAllOverStroy();
	}

	public void HideDialog(){
		Dialog.SelectA.onClick.RemoveAllListeners();
		Dialog.gameObject.SetActive(false);
	}
}
