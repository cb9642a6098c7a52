/*
 * Moves one visitor sprite around the shop. Spwan puts it at a random spawn point and starts a
 * walk. Update then alternates between moving toward TargetPos and idling for three seconds. While
 * the shared SpecialGuestTimer still reports IsSpwan, each new walk targets a random point inside
 * RangeX and RangeY; otherwise it targets the exit point. A tap opens the offer dialog, or grants
 * the coupon at once when the Remove_Ads pref is 1 or more, and LookAds routes the ad reward into
 * AddCoupon. This class writes the timer's IsStop and Timer fields and reads IsSpwan to decide
 * when to leave and deactivate.
 */
using UnityEngine;

public class SpecialGuestClass : MonoBehaviour {

	private LocalDataControl  LocalData_Control;
	private AdsControl Ads_Control;
	private UnityEngine.Events.UnityAction Work_Action;
	private SpecialGuestData Guest_Data = new SpecialGuestData();
	public	GameObject[] Dialog_Arr;
	public SpecialGuestTimer SpecialGuest_Timer;
	public Transform[] SpawnPos_Arr;
	private Animator Anim;
	private BoxCollider2D Col2D;
	private bool IsWalk,IsDie;
	private float Timer;
	private float Speed = 0.0005f;
	public Vector3 TargetPos;
	public Vector2 RangeX;
	public Vector2 RangeY;
	private float MoveValue;

	// Use this for initialization
	void Awake () {
		LocalData_Control = (LocalDataControl)FindObjectOfType(typeof(LocalDataControl));
		Ads_Control=(AdsControl)FindObjectOfType(typeof(AdsControl));
		Col2D=GetComponent<BoxCollider2D>();
	}

	public void Spwan(SpecialGuestTimer _SpecialGuestTimer){
		LocalData_Control = (LocalDataControl)FindObjectOfType(typeof(LocalDataControl));
		LocalData_Control.OpenIllustrated(0,8);
		gameObject.SetActive(true);
		Anim=GetComponent<Animator>();
		transform.position=SpawnPos_Arr[Random.Range(0,SpawnPos_Arr.Length)].position;
		SpecialGuest_Timer=_SpecialGuestTimer;
		Col2D.enabled=true;
		Walk();
	}
	// Update is called once per frame
	void Update () {
		if(IsWalk){
			Move();
		}
		else{
			// Idle time does not build up while the offer dialog is open, so the visitor stays in
			// place until the dialog closes.
			if(!Dialog_Arr[0].activeSelf)
				Timer+=Time.deltaTime;	
			if(Timer>=3f){
				Walk();
				Timer=0f;
			}
		}	
	}

	private void Move(){
		float Distance=Vector3.Distance(transform.position,TargetPos);
		// MoveValue adds up across frames, and the lerp starts from the current position each
		// time, so the guest eases toward the target. At a distance of 0.5, each frame adds 0.0005
		// / 0.5 = 0.001. Arrival is declared once the sum reaches 1.
		MoveValue+=Speed/Distance;
		transform.position=Vector3.Lerp(transform.position,TargetPos,MoveValue);
		if(MoveValue>=1f){
			MoveValue=0f;
			IsWalk=false;
			Anim.SetTrigger("Idle");	
			// Once the visit window has ended, reaching a target means the guest has walked out,
			// so it hides itself until SpecialGuestControl spawns it again.
			if(!SpecialGuest_Timer.IsSpwan){
				gameObject.SetActive(false);
			}
		}
	}

	private void Walk(){
		
		if(!SpecialGuest_Timer.IsSpwan)
			SetOutPos();
		else			
			TargetPos=RandomPos();
		IsWalk=true;
		Anim.SetTrigger("Walk");
	}

	private Vector3 RandomPos(){
		var x=Random.Range(RangeX.x,RangeX.y);
		var y=Random.Range(RangeY.x,RangeY.y);
		// z follows y / 10, so a guest lower on screen gets a smaller z.
		var result=new Vector3(x,y,y/10f);	
		// Flips the sprite horizontally so it faces the direction of travel.
		var CheckPos=result.x>transform.position.x?1:-1;
		transform.localScale=new Vector3(CheckPos,1,1);
		return result;
	}

	void OnMouseDown(){
		// A Remove_Ads value of 1 or more skips the ad and grants the coupon immediately.
		if(PlayerPrefs.GetInt("Remove_Ads")<1){
			ShowDialog();
		}
		else{
			AddCoupon();
		}
	}

	public void ShowDialog(){
		Col2D.enabled=false;
		Dialog_Arr[0].SetActive(true);
		// Pauses the shared visit timer so the window cannot expire while the player decides.
		SpecialGuest_Timer.IsStop=true;
	}
	public void HideDialog(){
		Col2D.enabled=true;
		Dialog_Arr[0].SetActive(false);
		SpecialGuest_Timer.IsStop=false;
	}

	public void LookAds(){
		HideDialog();
		Work_Action=new UnityEngine.Events.UnityAction(AddCoupon);
		Ads_Control.ShowRewardedAd(Work_Action);
	}

	public void AddCoupon(){
		Col2D.enabled=false;
		// Zeroing the shared timer makes SpecialGuestTimer end the visit on its next frame, which
		// clears IsSpwan and restores the normal music.
		SpecialGuest_Timer.Timer=0;
		SpecialGuest_Timer.IsStop=false;
		Timer=2.9f;//為了可以馬上走出去設的
		SetOutPos();	
		Dialog_Arr[1].SetActive(true);	
		// Coupons are counted in Player_Data.Product, the same count WorkItemControl spends for
		// item 2.
		LocalData_Control.Player_Data.Product++;
		LocalData_Control.SavePlayerData();
	}

	/// <summary>
	/// Turns the guest toward the fixed exit point and disables its collider so it cannot be tapped
	/// on the way out.
	/// </summary>
	public void SetOutPos(){
		TargetPos=new Vector3(5f,0f,0f);

		var CheckPos=TargetPos.x>transform.position.x?1:-1;
		transform.localScale=new Vector3(CheckPos,1,1);
		if(Col2D.enabled)
			Col2D.enabled=false;
	}
}

public class SpecialGuestData{

}
