/*
 * Drives one pooled guest. It wanders between random points, can be knocked down and then dragged
 * by the player, and revives if left down. Clicking queues it with PlayerControl, whose target
 * loop calls DoAction. Clean pays its money and achievement and hands it back to the pool.
 */
using UnityEngine;

public class GuestClass : MonoBehaviour
{
	GuestData Guest_Data = new GuestData();
	WorkGuestData WorkGuest_Data = new WorkGuestData();
	float Speed = 0.0005f;
    PlayerControl Player_Control;
    GuestControl Guest_Control;
	Animator Anim;

	bool IsWalk;
	public bool IsDie;
	float Timer;
	public Vector3 TargetPos;

    public Vector2 RangeX;
    public Vector2 RangeY;
    float MoveValue;

	public void Start()
	{
		Player_Control = FindObjectOfType<PlayerControl>();
		Guest_Control = FindObjectOfType<GuestControl>();
	}

    void Update()
	{
		// Between walks a guest stands idle for 3 seconds; once knocked down, it stays down for 20
		// seconds before Revival.
		if(!IsDie){
			if(IsWalk){
				Move();
			}else{
				Timer += Time.deltaTime;
				if(Timer >= 3.0f){
					Walk();
					Timer = 0;
				}
			}
		}else{
			Timer += Time.deltaTime;
			if(Timer >= 20){
				Revival();
			}
		}
	}

	public void SetData(GuestData _Data){
		WorkGuest_Data.Type = _Data.ID;
		gameObject.SetActive(true);
		// Anim is fetched here, so SetData must run before any trigger is set.
		Anim = GetComponent<Animator>();
		Guest_Data.Money = _Data.Money;
		Guest_Data.Achievement = _Data.Achievement;
		Timer = 0;
		MoveValue = 0;
		IsDie = false;
		Quaternion rot = Quaternion.identity;
		// Resets the -25 degree tilt that PlayerControl.Drag applies.
		rot.eulerAngles = new Vector3(0, 0, 0);
		transform.localRotation = rot;
		Walk();
	}

	public WorkGuestData GetTempData(){
		WorkGuestData _Temp_Data = WorkGuest_Data;
		// Keeps one decimal, so 1.26 is saved as "1.3".
		_Temp_Data.Pos_X = transform.position.x.ToString("#0.0");
		_Temp_Data.Pos_Y= transform.position.y.ToString("#0.0");
		_Temp_Data.Pos_Z = transform.position.z.ToString("#0.0");
		_Temp_Data.Stauts = IsDie ? 1 : 0;
		return _Temp_Data;
	}

	void Revival(){
		Anim.SetTrigger("Revival");
		Timer = 0;
		IsDie = false;
		IsWalk = false;
	}

    void Move(){
        float distance = Vector3.Distance(transform.position,TargetPos);
        // Progress is added per frame, and Lerp starts from the current position, so the step
        // grows as the guest nears TargetPos. MoveValue reaching 1 ends the walk.
        MoveValue += Speed / distance;
        transform.position = Vector3.Lerp(transform.position, TargetPos,MoveValue );
        if (MoveValue >= 1){
            MoveValue = 0.0f;
            IsWalk = false;
            Anim.SetTrigger("Idle");
        }
    }

	void Walk(){
		TargetPos = RandomPos();
        IsWalk = true;
        Anim.SetTrigger("Walk");
    }

    Vector3 RandomPos()
    {
        float rangeX = Random.Range(RangeX.x, RangeX.y);
        float rangeY = Random.Range(RangeY.x, RangeY.y);
        // z follows y, e.g. y = -2 gives z = -0.2.
        Vector3 pos = new Vector3(rangeX, rangeY, rangeY / 10.0f);
        float dir = pos.x > transform.position.x ? 1 : -1;
        transform.localScale = new Vector3(dir, 1, 1);

		return pos;
    }

	private void OnMouseDown() {
		Player_Control.AddGuest(this);
		Player_Control.SetIdle();
	}

	public void DoAction(){
		// The first call knocks the guest down and sends the player to attack; a call on a downed
		// guest sends the player to drag it.
		if(!IsDie){
			IsDie = true;
			Timer = 0;
			Player_Control.Atk(this);
		}else{
			Player_Control.ToDrag(this);
		}		
	}

	public void Hit(){
		Anim.SetTrigger("Hit");
	}

	public void Drag(){
	}

	public void Clean(){
		gameObject.SetActive(false);
		Guest_Control.Clean();
        Player_Control.AddMoney(Guest_Data.Money);
        Player_Control.AddAchievement(Guest_Data.Achievement);
	}
}
