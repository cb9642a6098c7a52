/*
 * Plays sound effects by clip name from all clips under Resources/Audio/SE. The clips are loaded
 * once in Start, so a play call made before Start has run has no library to search.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour {
	AudioClip[] Audio_Library;
	AudioSource Audio_Source;
	// Use this for initialization
	void Start() {
		Audio_Source = this.GetComponent<AudioSource>();
		Audio_Library = Resources.LoadAll<AudioClip>("Audio/SE");

	}

	// Update is called once per frame
	void Update() {

	}

	public void PlayAudio(string _str) {
		Audio_Source.PlayOneShot(GetClip(_str));
	}
	public void PlayAudio(string _str, float _value) {
		Audio_Source.PlayOneShot(GetClip(_str), _value);
	}

	public void MuteSetting(bool _bool) {
		// Passing true unmutes, because the flag means sound on.
		Audio_Source.mute = !_bool;
	}

	AudioClip GetClip(string _str) {
		for(int i = 0; i < Audio_Library.Length; i++) {
			if(Audio_Library[i].name == _str) {
				return Audio_Library[i];
			}
		}
		return null;
	}

}
