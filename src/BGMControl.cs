/*
 * Cross-fades background music. SetBGM starts a fade-out, and Update swaps in the new clip at near
 * silence and fades it back up. It then disables itself until the next SetBGM.
 */
using UnityEngine;

public class BGMControl : MonoBehaviour {
	AudioClip[] BGM_Library;
	AudioSource Audio_Source;
	AudioClip TempClip;
	int Status;// 0:無動作 1:降低音量 2:提高音量
	// Use this for initialization
	void Start() {
		Audio_Source = this.GetComponent<AudioSource>();
		BGM_Library = Resources.LoadAll<AudioClip>("Audio/BGM");
		//初始設置
		Status = 0;
	}

	// Update is called once per frame
	void Update() {
		if(Status == 1) {
			// At 1.75 per second, a fade from volume 1 to below 0.01 takes about 0.57 s, and the
			// fade-in takes about as long.
			Audio_Source.volume -= Time.deltaTime * 1.75f;
			if(Audio_Source.volume < 0.01f) {
				Audio_Source.Stop();
				Audio_Source.clip = TempClip;
				Audio_Source.Play();
				Status = 2;
			}
		} else if(Status == 2) {
			Audio_Source.volume += Time.deltaTime * 1.75f;
			if(Audio_Source.volume > 0.99f) {
				Status = 0;
				this.enabled = false;
			}
		}
	}

	public void MuteSetting(bool _bool) {
		Audio_Source.mute = !_bool;
	}
	public void SetBGM(string _str) {
		Status = 1;
		TempClip = GetClip(_str);
		this.enabled = true;
	}

	public void ResetBGM() {
		// Only the Work and Main scenes get a track; in other scenes the current music keeps
		// playing.
		if(Application.loadedLevelName == "Work") {
			SetBGM("BGM_05");
		} else if(Application.loadedLevelName == "Main") {
			SetBGM("BGM_02");
		}
	}

	AudioClip GetClip(string _str) {
		for(int i = 0; i < BGM_Library.Length; i++) {
			if(BGM_Library[i].name == _str) {
				return BGM_Library[i];
			}
		}
		return null;
	}

}
