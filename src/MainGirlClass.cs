/*
 * Moves the main-screen girl around a rectangle and lets the player talk to her. Each frame her
 * scale follows her height on screen. While she is idle, a timer starts a random walk every three
 * seconds, and Move lerps toward the target until an accumulated fraction reaches 1. Run sends her
 * to a given point faster. A click stops her and shows one of her talk lines in the dialog. init
 * must run first to set the animator and the lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainGirlClass : MonoBehaviour
{
    public Animator Anim;
    bool IsWalk;
    bool IsDie;
    float Timer;
    public Vector3 TargetPos;
    public Vector2 RangeX;
    public Vector2 RangeY;
    float Speed = 0.00025f;
    float MoveValue;
    float SizeValue;
    public TalkDialog Dialog;
    public List<string> TalkData = new List<string>();

    /// <summary>
    /// Wraps the base controller of the given prefab's animator in a fresh override controller, so
    /// this object plays that prefab's animations. The lines are appended, so each further init
    /// call adds three more.
    /// </summary>
    public void init(Animator _Anim, GirlTalkData _GirlTalkData)
    {
        OverrideAnimationClip(GetEffectiveController(_Anim), gameObject);
        Anim = GetComponent<Animator>();
        gameObject.SetActive(true);
        TalkData.Add(_GirlTalkData.TalkDataA);
        TalkData.Add(_GirlTalkData.TalkDataB);
        TalkData.Add(_GirlTalkData.TalkDataC);
    }
    // Update is called once per frame
    void Update()
    {
        // Example: at y = -2.2 the size is 1.35, and at y = 0.8 it is 1.35 - 0.3 = 1.05, so she
        // shrinks as she rises. The sign of the current x scale keeps her facing direction.
        SizeValue = 1.35f + (transform.position.y - -2.2f) / -10f;
        float _Temp_Size = transform.localScale.x > 0 ? 1 : -1;
        transform.localScale = new Vector3(_Temp_Size * SizeValue, SizeValue, 1f);
        if (IsWalk)
        {
            Move();
        }
        else
        {
            Timer += Time.deltaTime;
            if (Timer >= 3f)
            {
                Walk();
                Timer = 0f;
            }
        }
    }
    private void Move()
    {
        float _Dist = Vector3.Distance(transform.position, TargetPos);
        // The fraction grows by Speed divided by the remaining distance. Because Lerp restarts
        // from the current position each frame, the approach eases out, and the move ends once the
        // sum reaches 1.
        MoveValue += Speed / _Dist;
        transform.position = Vector3.Lerp(transform.position, TargetPos, MoveValue);
        if (MoveValue >= 1f)
        {
            MoveValue = 0f;
            IsWalk = false;
            Anim.SetBool("IsWalk", IsWalk);
            Anim.speed = 1f;
        }
    }
    private void Walk()
    {
        TargetPos = RandomPos();
        IsWalk = true;
        Speed = 0.00025f;
        Anim.SetBool("IsWalk", IsWalk);
        Anim.speed = 1f;
    }
    public void Run(Vector3 _Pos)
    {
        MoveValue = 0f;
        TargetPos = _Pos;
        TargetPos = new Vector3(_Pos.x, _Pos.y, 0f);
        float _Temp_Size = TargetPos.x > transform.position.x ? 1 : -1;
        transform.localScale = new Vector3(_Temp_Size * SizeValue, SizeValue, 1f);
        IsWalk = true;
        Timer = 0f;
        // Running uses six times the walk speed and twice the animation speed. Resetting Timer
        // makes the next idle walk wait a full three seconds after she arrives.
        Speed = 0.0015f;
        Anim.SetBool("IsWalk", IsWalk);
        Anim.speed = 2f;
    }
    private Vector3 RandomPos()
    {
        float _X = Random.Range(RangeX.x, RangeX.y);
        float _Y = Random.Range(RangeY.x, RangeY.y);
        // Depth follows height: y = -3 gives z = -0.3. Facing is set toward the new point before
        // she starts moving.
        Vector3 _Temp_Pos = new Vector3(_X, _Y, _Y / 10f);
        float _Temp_Size = _Temp_Pos.x > transform.position.x ? 1 : -1;
        transform.localScale = new Vector3(_Temp_Size * SizeValue, SizeValue, 1f);
        return _Temp_Pos;
    }
    private void OnMouseDown()
    {
        // The int overload of Random.Range excludes the upper bound, so any stored line can be
        // picked; with no lines stored, index 0 throws.
        int _Temp_Index = Random.Range(0, TalkData.Count);
        Dialog.SetTalkData(TalkData[_Temp_Index], transform);
        MoveValue = 0f;
        IsWalk = false;
        Anim.SetBool("IsWalk", IsWalk);
        Anim.speed = 1f;
    }
    public void OverrideAnimationClip(RuntimeAnimatorController clip, GameObject _obj)
    {
        var animator = _obj.GetComponent<Animator>();
        var overrideController = new AnimatorOverrideController();
        overrideController.runtimeAnimatorController = clip;
        animator.runtimeAnimatorController = overrideController;
    }
    /// <summary>
    /// Follows nested override controllers down to the base controller, so OverrideAnimationClip
    /// always wraps a plain controller instead of stacking overrides.
    /// </summary>
    public RuntimeAnimatorController GetEffectiveController(Animator animator)
    {
        var controller = animator.runtimeAnimatorController;
        var overrideController = controller as AnimatorOverrideController;
        while (overrideController != null)
        {
            controller = overrideController.runtimeAnimatorController;
            overrideController = controller as AnimatorOverrideController;
        }
        return controller;
    }
}
