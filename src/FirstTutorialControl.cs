/*
 * Runs a one-time tutorial from JSON steps, each showing a picture and text and naming an Action.
 * It starts when the Main scene loads and the saved Tutorial_Index is 0; Init then loads the
 * sprites and steps and shows step 0. Each step's Action either keeps the next button usable,
 * offers a scene button, or hides the panel until money reaches 20. When the steps run out,
 * Tutorial_Index becomes 1 and is saved, so later Main loads destroy the object instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.SocialPlatforms;

public class FirstTutorialControl : MonoBehaviour
{
	public GameObject TutorialGroup;
	public TextAsset TutorialData_Json;
	List<TutorialData> TutorialData_List;

	Sprite[] Pic_Library;

	LocalDataControl LocalData_Control;
	BGMControl BGM_Control;

	int CurrentNum;

	public Button Btn;
	public Image Pic;
	public Text Txt;

	public GameObject Mask;

	public Button ToWork_Button;
	public Button BackMain_Button;

	bool IsWait;
	/// <summary>
	/// Set by Init so that a later return to Main does not restart the steps.
	/// </summary>
	bool IsInit;
	
	void Start ()
	{
		BGM_Control = FindObjectOfType<BGMControl>();
	}

	void Init(){
		IsInit = true;
		Pic_Library = Resources.LoadAll<Sprite>("Image/Tutorial/Main");

		TutorialData_List = JsonMapper.ToObject<List<TutorialData>>(TutorialData_Json.text);

		CurrentNum = 0;
		SettingTutorial(CurrentNum);
		TutorialGroup.SetActive(true);
	}

	private void Update() {
		// IsWait is only set by Action_1, which runs after OnLevelWasLoaded has assigned
		// LocalData_Control.
		if(IsWait && LocalData_Control.Player_Data.Money >= 20){
			IsWait = false;
			TutorialGroup.SetActive(true);
		}
	}

	public void SettingTutorial(int _Index){
		// "n" keeps the previous picture, "-1" hides it by making it fully transparent, and any
		// other value is a sprite name looked up in Pic_Library.
		switch (TutorialData_List[_Index].picture)
		{
			case "n":
				break;
			case "-1":
				Pic.color = Color.clear;
				break;
			default:
				Pic.color = Color.white;
				Pic.sprite = GetPic(TutorialData_List[_Index].picture);
				break;
		}
		Txt.text = TutorialData_List[_Index].text;
		// The entry's no, not _Index, becomes the position, and ShowNextTutorial indexes the list
		// with it, so no must equal the entry's list index.
		CurrentNum = TutorialData_List[_Index].no;
		switch (TutorialData_List[_Index].Action)
		{
			case 0:
				Action_0();
				break;
			case 1:
				Action_1();
				break;
			case 2:
				Action_2();
				break;			
			default:
				// Actions 0 and 2 disable the button until their own button is clicked; any other
				// value re-enables it.
				Btn.interactable = true;
				break;			
		}
	}

	public void GetData (List<TutorialData> _DataList) {
		TutorialData_List = _DataList;
	}

	public void ShowNextTutorial () {
		// Example: with 5 steps and CurrentNum 4, 5 < 5 fails, so the tutorial is marked done and
		// the object removed.
		if(CurrentNum +1 < TutorialData_List.Count){
			TutorialGroup.SetActive(true);
			SettingTutorial (CurrentNum + 1);	
		}else{
			LocalData_Control.Player_Data.Tutorial_Index = 1;
			LocalData_Control.SavePlayerData();
			Destroy(gameObject);
		}

	}

	public Sprite GetPic(string _Name){
		Sprite PicTemp = null;

		// Linear search by sprite name; it returns null and prints the name when no sprite
		// matches.
		for(int i = 0 ; i <Pic_Library.Length ; i ++){
			if(Pic_Library[i].name.Equals(_Name)){
				PicTemp = Pic_Library[i];
				break;
			}
		}
		if(PicTemp == null){
			print("找不到圖片：" + _Name);
		}
		return PicTemp;
	}

    public void Action_0(){
		ToWork_Button.gameObject.SetActive(true);
		Btn.interactable = false;
    }

	public void Action_0_Click(){
		Btn.interactable = true;
		ToWork_Button.gameObject.SetActive(false);

		SingletonObject SingletonObject_temp = FindObjectOfType<SingletonObject>();
		// Moves under the SingletonObject before the fade; OnLevelWasLoaded parents it to the next
		// scene's Canvas again.
		transform.SetParent(SingletonObject_temp.gameObject.transform);
		ShowNextTutorial();
		
		BGM_Control.SetBGM("BGM_05");

		SenceFadeEffect SenceFadeEffect_temp = FindObjectOfType<SenceFadeEffect>();
		SenceFadeEffect_temp.FadeOut();
	}

	public void Action_1(){
		TutorialGroup.SetActive(false);
		Mask.SetActive(true);
		IsWait = true;
	}

	public void Action_2(){
		BackMain_Button.gameObject.SetActive(true);
		Btn.interactable = false;
		Mask.SetActive(false);
	}

	public void Action_2_Click(){
		Btn.interactable = true;
		BackMain_Button.gameObject.SetActive(false);

		ShowNextTutorial();
        LocalData_Control.SaveTempGuestList();
        LocalData_Control.SavePlayerWorkTime();

		SingletonObject SingletonObject_temp = FindObjectOfType<SingletonObject>();
		transform.SetParent(SingletonObject_temp.gameObject.transform);


		BGM_Control.SetBGM("BGM_02");

		SenceFadeEffect SenceFadeEffect_temp = FindObjectOfType<SenceFadeEffect>();
		SenceFadeEffect_temp.FadeOut();
	}

	public void OnLevelWasLoaded(int level) {

		if(Application.loadedLevelName == "Main" || Application.loadedLevelName == "Work"){
			GameObject canvas = GameObject.Find("Canvas");
			transform.SetParent(canvas.transform);
		}
		
		if(Application.loadedLevelName == "Main"){
			if(!IsInit){
				LocalData_Control = FindObjectOfType<LocalDataControl>();
				// Only a saved Tutorial_Index of 0 starts the tutorial; any other value removes
				// this object.
				if(LocalData_Control.Player_Data.Tutorial_Index == 0){
					TutorialData_Json  = Resources.Load("TextAsset/Tutorial/TutorialData_Main") as TextAsset;
					Init();					
				}else{
					Destroy(gameObject);
				}

			}

		}

		
	}
}

[Serializable]
public class TutorialData{
	public int no;
	public string text;
	public string picture;
	public int Action;
}
