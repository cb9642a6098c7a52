/*
 * Fills or empties a full-screen Image mask. Awake starts a fade-in from fully covered to clear.
 * FadeOut covers the screen again and then loads SceneName.
 */
using UnityEngine;
using UnityEngine.UI;

public class SenceFadeEffect : MonoBehaviour {
	
	private Image Mask;
	private float timer;
	private float startValue;  
	private float targetValue;
	private bool IsFadeOut;
	public string SceneName;

	void Awake(){
		Mask=GetComponent<Image>();
		timer = 0;
		FadeIn();
	}
	
	void Update () {
		// The step is per frame, not per second, so each fade lasts about ten frames whatever the
		// frame rate.
		timer += 0.1f;
		Mask.fillAmount=Mathf.Lerp(startValue, targetValue, timer );
		if(timer>=1f){
			this.enabled=false;
			if(IsFadeOut)
				ChangeScene();
		}
	}

	public void FadeOut(){
		// Fade-in and fade-out use opposite fill origins, so the mask advances and recedes from
		// different sides.
		Mask.fillOrigin=1;
		this.enabled=true;
		IsFadeOut=true;
		timer= 0;
		startValue=0f;
		targetValue=1f;
	}
	private void FadeIn(){
		Mask.fillOrigin=0;
		this.enabled=true;
		IsFadeOut=false;
		timer= 0;
		startValue=1f;
		targetValue=0f;
	}

	private void ChangeScene(){
		Application.LoadLevel(SceneName);
	}
}
