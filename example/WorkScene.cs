// The Work scene: the player, the guests and their spawn points, the work items and buff timers,
// the special guest with its dialogs, and the way back to Main.
using UnityEngine;
using UnityEngine.UI;
using static Ui;

static partial class Scenes
{
    /// <summary>
    /// Leaving Work fades to Main.
    /// </summary>
    static void WorkScene()
    {
        var canvas = Obj("Canvas");
        Fade(canvas, "Main");
        TopBar(canvas);

        var player = Obj("Player");
        // The player starts at (0, -1, -0.1) and moves within x from -2 to 2 and y from -2.5 to
        // 0.5.
        player.transform.position = new Vector3(0, -1, -0.1f);
        Add<Animator>(player);
        Add<SpriteRenderer>(player);
        var playerControl = Add<PlayerControl>(player);
        playerControl.RangeX = new Vector2(-2f, 2f);
        playerControl.RangeY = new Vector2(-2.5f, 0.5f);
        // The money popup rises from (-1, 2) to (-1, 3), and the achievement popup does the same
        // on the right at x 1.
        playerControl.MoneyGet_Display = GetDisplay("MoneyGet", new Vector3(-1, 2, 0), new Vector3(-1, 3, 0));
        playerControl.AchievementGet_Display = GetDisplay("AchievementGet", new Vector3(1, 2, 0), new Vector3(1, 3, 0));

        // WorkTimeDataControl starts before GuestControl, which asks it for the time away.
        var workTime = Add<WorkTimeDataControl>("WorkTimeDataControl", null);
        // The pool and the random helper are root objects with no UI.
        Add<GuestPool>("GuestPool", null);
        Add<RandomHelperControl>("RandomHelperControl", null);
        // Both doors sit at x ±2.8. The same array serves as spawn points for the guests and for
        // the special guest.
        var doors = new[] { Obj("LeftDoor").transform, Obj("RightDoor").transform };
        doors[0].position = new Vector3(-2.8f, -0.5f, 0);
        doors[1].position = new Vector3(2.8f, -0.5f, 0);
        Add<GuestControl>("GuestControl", null).SpawnPos_Arr = doors;

        var item = Obj("Item", canvas);
        var itemControl = Add<WorkItemControl>(item);
        itemControl.ItemImageArr = new[] { Sprite("Image/UI/Item_1"), Sprite("Image/UI/Item_2") };
        itemControl.ItemImage = Picture("ItemImage", item);
        itemControl.ItemName = Label("ItemName", item);
        itemControl.ItemExp = Label("ItemExp", item);
        itemControl.ItemNum = Label("ItemNum", item);
        itemControl.Use_Button = Button("UseButton", item, itemControl.UseItem, "使用");
        var tabs = Obj("ItemTabs", canvas);
        var bookMark = Add<WorkBookMarkControl>(tabs);
        bookMark.BookMarkImage_Arr = new[] { Sprite("Image/UI/Tab_0"), Sprite("Image/UI/Tab_1") };
        // The tab array holds each button's Image, not the Button itself.
        bookMark.WorkBookMark_Arr = new[]
        {
            Button("Tab1", tabs, () => bookMark.OnClick(0), "折價券").image,
            Button("Tab2", tabs, () => bookMark.OnClick(1), "商品券").image,
        };

        var timers = Obj("TimerDisplay", canvas);
        var timerControl = Add<TimerDisplayControl>(timers);
        // Three timer labels, each with a PopupEffect on the same object. All start hidden.
        timerControl.TimerDisplay_Arr = new PopupEffect[3];
        timerControl.Text_Arr = new Text[3];
        for (var i = 0; i < 3; i++)
        {
            timerControl.Text_Arr[i] = Label("Timer" + i, timers);
            timerControl.TimerDisplay_Arr[i] = Add<PopupEffect>(timerControl.Text_Arr[i].gameObject);
            timerControl.Text_Arr[i].gameObject.SetActive(false);
        }

        // The special guest starts inactive. Its collider makes it tappable once it is shown, and
        // its controller name prints as "SpecialGuest".
        var special = Obj("SpecialGuest", null, false);
        Add<Animator>(special).runtimeAnimatorController = new RuntimeAnimatorController { name = "SpecialGuest" };
        Add<SpriteRenderer>(special);
        Add<BoxCollider2D>(special);
        var specialGuest = Add<SpecialGuestClass>(special);
        specialGuest.SpawnPos_Arr = doors;
        specialGuest.RangeX = new Vector2(-2f, 2f);
        specialGuest.RangeY = new Vector2(-2.5f, 0.5f);
        // The offer dialog's buttons call the guest's methods. The coupon dialog closes itself.
        var offer = Obj("OfferDialog", canvas, false);
        Label("Message", offer, "神秘客人來了！看廣告可以拿到一張商品券。");
        Button("LookAds", offer, specialGuest.LookAds, "看廣告");
        Button("HideDialog", offer, specialGuest.HideDialog, "不用了");
        var coupon = Obj("CouponDialog", canvas, false);
        Label("Message", coupon, "獲得商品券一張！");
        Button("CouponOK", coupon, () => coupon.SetActive(false), "確定");
        // Dialog_Arr puts the offer at index 0 and the coupon at 1.
        specialGuest.Dialog_Arr = new[] { offer, coupon };
        Add<SpecialGuestControl>("SpecialGuestControl", null).SpecialGuest = specialGuest;

        // Going back to Main goes through WorkTimeDataControl.BackMain.
        Button("BackButton", canvas, workTime.BackMain, "回店裡");
    }

    // A floating "+value" label over the player, hidden until something is earned.
    static WorkGetDisplayControl GetDisplay(string name, Vector3 start, Vector3 target)
    {
        // A world-space root outside the canvas, using TextMesh and SpriteRenderer rather than UI
        // parts.
        var go = Obj(name, null, false);
        var display = Add<WorkGetDisplayControl>(go);
        display.Display_txt = Add<TextMesh>(go);
        display.Display_Icon = Add<SpriteRenderer>(go);
        display.Popup = Add<PopupEffect>(go);
        display.StartPos = start;
        display.TargetPos = target;
        return display;
    }
}
