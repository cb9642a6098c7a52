/*
 * Floating reward label. ShowGetDisplay resets it at StartPos with the gained value. Update then
 * slides it toward TargetPos while fading the icon and text, and hides it at the end.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorkGetDisplayControl : MonoBehaviour {

	public TextMesh Display_txt;
	public SpriteRenderer Display_Icon;
	public PopupEffect Popup;
	private float timer;
	private float speed;
	public Vector3 StartPos;
	public Vector3 TargetPos;

	void Start () {

	}

	void Update () {
		// Speed grows every frame and timer adds it up, so the motion accelerates. With 0.02 s
		// frames, speed after n frames is 0.002n and timer is about 0.0001n², reaching 1 near
		// frame 100.
		speed+=Time.deltaTime/10;
		timer+=speed/10;
		transform.position=Vector3.Lerp(StartPos,TargetPos,timer);
		Display_Icon.color=Color.Lerp(new Color(1,1,1,1),new Color(1,1,1,0),timer);
		Display_txt.color=Color.Lerp(new Color(1,1,1,1),new Color(0,0,0,0),timer);
		if(timer>=1){
			this.enabled=false;
			this.gameObject.SetActive(false);
		}
	}

	public void ShowGetDisplay(int _Value){
		speed=0f;
		Display_txt.text="+"+_Value.ToString();
		Display_Icon.color=Color.white;
		Display_txt.color=Color.white;
		Popup.SetPopup(false);
		timer=0;
		transform.position=Vector3.Lerp(StartPos,TargetPos,timer);
		this.gameObject.SetActive(true);
		this.enabled=true;
	}
}
