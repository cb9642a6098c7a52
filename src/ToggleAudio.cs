/*
 * Plays the named sound through AudioControl whenever the attached Toggle changes value, whether
 * it is switched on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleAudio : MonoBehaviour {

	private AudioControl Audio_Control;
	public string AudioName;
	private Toggle toggle;
	void Start () {
		Audio_Control=(AudioControl)FindObjectOfType(typeof(AudioControl));
		toggle=GetComponent<Toggle>();
		toggle.onValueChanged.AddListener(delegate{
			ToggleValueChanged();});
	}

	public void ToggleValueChanged(){
		Audio_Control.PlayAudio(AudioName,5f);
	}
}
