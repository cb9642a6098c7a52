/*
 * Moves the player through a small state machine: MoveStatus -1 is idle, 0 is moving to TargetPos,
 * and BehaviourStatus decides what happens on arrival. Clicked guests are queued in Target_List,
 * and while idle the first one's DoAction starts an attack or a drag. A drag carries the guest to
 * a fixed point, where it is cleaned up and its money (times BonusValue) and achievement are
 * credited.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
	UIControl UI_Control;
	LocalDataControl LocalData_Control;
	Animator Anim;

    public int BehaviourStatus;
    int MoveStatus;

	public float Speed = 0.0005f;
	public float Timer;

	Vector3 TargetPos;

	public Vector2 RangeX;
    public Vector2 RangeY;
    float MoveValue;
	float Space = 0.5f;
	public GuestClass Target;
	public List<GuestClass> Target_List;

	public WorkGetDisplayControl MoneyGet_Display;
	public WorkGetDisplayControl AchievementGet_Display;
	AudioControl Audio_Control;
	int BonusValue;

// 0:Idle , 1 : Attack , 2: ToDrag , 3:Drag

	private void Start() {
		// BonusValue is 1 by default, 2 if OneStoryOver is above 0, and 10 if AllStoryOver is
		// above 1.
		BonusValue = PlayerPrefs.GetInt("OneStoryOver") > 0 ? 2 : 1;

		if(PlayerPrefs.GetInt("AllStoryOver") > 1){
			BonusValue = 10;
		}

		UI_Control = FindObjectOfType<UIControl>();
		LocalData_Control = FindObjectOfType<LocalDataControl>();
		Audio_Control = FindObjectOfType<AudioControl>();

		Anim = GetComponent<Animator>();
		MoveStatus = -1;
		TargetPos = RandomPos();
		Walk();
	}

	void Update()
	{
		switch (MoveStatus)
		{
			case -1:
				// DoAction switches MoveStatus to 0, so the first target is acted on once and not
				// every frame.
				if(Target_List.Count > 0){
					Target_List[0].DoAction();
				}else{
					Timer += Time.deltaTime;
					if(Timer >= 3.0f){
						Walk();
						Timer = 0;
					}
				}
				break;
			case 0:
				Move();
				break;
			default:
				break;
		}		
	}

	void Move(){
        float distance = Vector3.Distance(transform.position,TargetPos);
        // Uses the same per-frame Lerp as GuestClass.Move. Speed is 0.0005 for walking, 0.15 for
        // attacking and 0.015 for dragging.
        MoveValue += Speed / distance;
        transform.position = Vector3.Lerp(transform.position, TargetPos,MoveValue );
        if (MoveValue >= 1){
            MoveValue = 0.0f;
			

			
            switch (BehaviourStatus)
            {
                case 0:
                    Anim.SetTrigger("Idle");
                    MoveStatus = -1;
                    break;
                case 1:
                    Anim.SetTrigger("Attack");
                    // After the hit, the guest leaves the queue, so it must be clicked again
                    // before it can be dragged.
                    Target.Hit();
					CleanTarget();
					Audio_Control.PlayAudio("Hit",2);
                    break;
                case 2:
                    Anim.SetTrigger("Drag");
					// Drag sets BehaviourStatus 3, and movement continues toward the drop point.
					Drag(Target);
                    MoveStatus = 0;
                    break;
                case 3:
                    Anim.SetTrigger("Idle");
			        // Clean deactivates the guest while it is still parented to the player;
			        // GuestPool.GetGuest re-parents it on reuse.
			        Target.Clean();
					CleanTarget();
					BehaviourStatus = 0;
					Audio_Control.PlayAudio("Get",1);
                    break;
                default:
                    break;
            }
        }
	}

	void Walk(){
		TargetPos = RandomPos();
		MoveStatus = 0;
		Speed = 0.0005f;
        Anim.SetTrigger("Walk");
    }

	public void Atk(GuestClass _Target){
		Target = _Target;
		// Stops Space (0.5) short of the guest on the side facing the player, and flips localScale
		// x to face it.
		TargetPos = _Target.transform.position.x >  transform.position.x ? _Target.transform.position - new Vector3(Space,0,0) : _Target.transform.position + new Vector3(Space,0,0);
		transform.localScale = _Target.transform.position.x >  transform.position.x ? new Vector3(1, 1, 1) : new Vector3(-1, 1, 1);
		MoveStatus = 0;
		BehaviourStatus = 1;
		Speed = 0.150f;
		if (!Anim.GetCurrentAnimatorStateInfo(0).IsName("Walk")) {
			Anim.SetTrigger("Walk");
		}
	}

	public void ToDrag(GuestClass _Target){
		Target = _Target;
		TargetPos = _Target.transform.position.x >  transform.position.x ? _Target.transform.position - new Vector3(Space,0,0) : _Target.transform.position + new Vector3(Space,0,0);
		transform.localScale = _Target.transform.position.x >  transform.position.x ? new Vector3(1, 1, 1) : new Vector3(-1, 1, 1);
		Speed = 0.015f;
		MoveStatus = 0;
		BehaviourStatus = 2;
	}

	public void Drag(GuestClass _Target){
		Target = _Target;
		// The drop point; arriving here finishes BehaviourStatus 3.
		TargetPos = new Vector3 (0 , 0.7f , 0.5f);
		MoveStatus = 0;
		BehaviourStatus = 3;
		Speed = 0.015f;
		Anim.SetTrigger("Drag");

		_Target.gameObject.transform.SetParent(this.transform);
		_Target.gameObject.transform.localScale = Vector3.one;
		// The guest rides at a fixed offset in front of the player, tilted -25 degrees until
		// GuestClass.SetData resets it.
		_Target.gameObject.transform.localPosition = new Vector3(Space, 0.25f,0);
		Quaternion rot = Quaternion.identity;
		rot.eulerAngles = new Vector3(0, 0, -25);
		_Target.gameObject.transform.localRotation = rot;
	}

	public void AddGuest(GuestClass _Guest){
		bool AddGuest = false;
		// A linear scan, so a guest clicked twice is queued only once.
		for(int i = 0 ; i < Target_List.Count ; i ++){
			if(Target_List[i] == _Guest){
				AddGuest = true;
			}
		}

		if(!AddGuest){
			Target_List.Add(_Guest);
		}
	}

	public void SetIdle(){
		// Forces idle only when nothing is targeted, so queued guests are picked up next frame
		// without cutting into an action.
		if(Target == null)
		MoveStatus = -1;
	}

	public void CleanTarget(){
		Target_List.Remove(Target);
		Target = null;
		MoveStatus = -1;
		BehaviourStatus = 0;
	}

    Vector3 RandomPos()
    {
        float rangeX = Random.Range(RangeX.x, RangeX.y);
        float rangeY = Random.Range(RangeY.x, RangeY.y);
        Vector3 pos = new Vector3(rangeX, rangeY, rangeY / 10.0f);
        float dir = pos.x > transform.position.x ? 1 : -1;
        transform.localScale = new Vector3(dir, 1, 1);

		return pos;
    }

	public void AddMoney(int _Value){
		// Example: a guest worth 5 with BonusValue 2 adds 10 money.
		int All_value = _Value * BonusValue;
		LocalData_Control.AddMoney(All_value);
		UI_Control.Money_txt.text = LocalData_Control.Player_Data.Money.ToString();
		MoneyGet_Display.ShowGetDisplay(All_value);
	}

	public void AddAchievement(int _Value){
		LocalData_Control.AddAchievement(_Value);
		UI_Control.Achievement_txt.text = LocalData_Control.Player_Data.Achievement.ToString();
		AchievementGet_Display.ShowGetDisplay(_Value);	
	}
}
