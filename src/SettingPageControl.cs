/*
 * Binds the settings toggles to the music and sound-effect controllers and stores each choice
 * through LocalDataControl. A stored status of 0 means the toggle is on and 1 means off, both when
 * reading at start and when saving.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPageControl : MonoBehaviour {
	private BGMControl BGM ;
	private AudioControl Audio;
	private LocalDataControl LocalData_Control;
  	public  Button Restore_Button;


	public Toggle BGM_Toggle,SE_Toggle;
	// Use this for initialization
	void Start () {
		LocalData_Control =(LocalDataControl)FindObjectOfType(typeof(LocalDataControl));
		BGM=(BGMControl)FindObjectOfType(typeof(BGMControl));
		Audio=(AudioControl)FindObjectOfType(typeof(AudioControl));
		BGM_Toggle.isOn=LocalData_Control.BGM_Stuats==0?true:false;
		SE_Toggle.isOn=LocalData_Control.SE_Stuats==0?true:false;

		// On Android the Restore button is left non-interactable.
		if(Application.platform ==RuntimePlatform.Android)
		{
			Restore_Button.interactable=false;
		}
	}

	private void Init(){

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void SettingBGM()
	{
			BGM.MuteSetting(BGM_Toggle.isOn);
			int Value=BGM_Toggle.isOn?0:1;
			LocalData_Control.SetBGMstuats(Value);
	}

	public void SettingSE()
	{
			Audio.MuteSetting(SE_Toggle.isOn);
			int Value=SE_Toggle.isOn?0:1;
			LocalData_Control.SetSEstuats(Value);
	}

	public void RemoveAds()
	{
		if(IAPStore.Purchase("remove_ads"))
			((AdsControl)FindObjectOfType(typeof(AdsControl))).IAPRemoveAds();
	}

	public void Restore()
	{
		if(IAPStore.Restore("remove_ads"))
			((AdsControl)FindObjectOfType(typeof(AdsControl))).IAPRemoveAds();
	}

	public void LinkToFB(){
		Application.OpenURL("https://fanpage.example/");
	}
}
