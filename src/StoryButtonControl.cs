/*
 * Enables the story button only while CharacherOver is below 2. It shows the replay button exactly
 * when the story button is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryButtonControl : MonoBehaviour {

	private LocalDataControl LocalData_Control;
	private Button StoryButton;
	public GameObject AgainBtn;

	// Use this for initialization
	void Start () {
		LocalData_Control=(LocalDataControl)FindObjectOfType(typeof(LocalDataControl));
		StoryButton=GetComponent<Button>();
		StoryButton.interactable=LocalData_Control.Player_Data.CharacherOver<2?true:false;
		if(StoryButton.interactable){
			AgainBtn.SetActive(false);
		}
		else{
			AgainBtn.SetActive(true);
		}
	}
}
