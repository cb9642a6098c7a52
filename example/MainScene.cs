// The Main scene: the top bar, the story, work and event buttons, the event page, the main girl,
// the illustrated book, the settings, the native ad and the dialogs.
using UnityEngine;
using UnityEngine.UI;
using static Ui;

static partial class Scenes
{
    /// <summary>
    /// MainPageControl is created before the canvas buttons because the story and work buttons wire
    /// its methods.
    /// </summary>
    static void MainScene()
    {
        var page = Obj("MainPage");
        var mainPage = Add<MainPageControl>(page);
        var canvas = Obj("Canvas");
        // This fade leads to the Work scene.
        Fade(canvas, "Work");

        TopBar(canvas);
        var eventPage = EventPage(canvas);
        // The again button only reopens the event page. StoryButtonControl gets it as AgainBtn.
        var again = Button("AgainButton", canvas, () => eventPage.SetActive(true), "時光回溯");
        var story = Button("StoryButton", canvas, mainPage.ClickStory, "劇情");
        Add<StoryButtonControl>(story.gameObject).AgainBtn = again.gameObject;
        Button("WorkButton", canvas, mainPage.ClickWork, "去打工");

        MainGirl(canvas);
        IllustratedPage(canvas);
        SettingPage(canvas);
        NativeAd(canvas);

        // The money dialog closes itself on SelectA. The system dialog is code-wired, so
        // SystemDialogControl wires its buttons itself.
        mainPage.Money_Dialog = Dialog("MoneyDialog", canvas, "", false);
        var system = Obj("SystemDialog", canvas);
        Add<SystemDialogControl>(system).Dialog = Dialog("Dialog", system, "", true);
    }

    static GameObject EventPage(GameObject canvas)
    {
        // The page starts hidden, while its opening button sits on the canvas so it stays
        // reachable.
        var page = Obj("EventPage", canvas, false);
        Button("EventButton", canvas, () => page.SetActive(true), "事件");
        var control = Add<EventPageControl>(page);
        // The toggle starts off, and each change calls SetEventMode. The browse group starts shown
        // and the edit group hidden.
        control.Mode_Toggle = Toggle("ModeToggle", page, _ => control.SetEventMode(), false);
        control.Mode_A_UI = Obj("ModeA", page);
        Label("Text", control.Mode_A_UI, "瀏覽模式");
        control.Mode_B_UI = Obj("ModeB", page, false);
        Label("Text", control.Mode_B_UI, "編輯模式");
        // Closing resets the event mode before it hides the page, so the next opening starts in
        // the default mode.
        Button("EventClose", page, () =>
        {
            control.RsetEventMode();
            page.SetActive(false);
        }, "關閉");

        var pages = Obj("Pages", page);
        var characters = Add<CharacterEventControl>(pages);
        // Five pages, indexes 0 to 4, each with a Grop child whose transform the page holds. This
        // matches the five bookmarks below.
        for (var i = 0; i < 5; i++)
        {
            var character = Add<CharacterEventClass>("Page" + i, pages);
            character.Index = i;
            character.Grop = Obj("Grop", character.gameObject).transform;
        }
        // Preview always runs on the first page object, whichever bookmark is showing.
        Button("PreView", control.Mode_B_UI, () => characters.CharacterEvent_Arr[0].PreView(), "預覽");
        Button("Confirm", control.Mode_B_UI, characters.GetEventEditorStatus, "確認");
        // The event dialog is a code-wired question with SelectB. The no-ad dialog closes itself
        // on SelectA.
        characters.Event_Dialog = Dialog("EventDialog", page, "", true, true);
        characters.AdsFial_Dialog = Dialog("NoAdDialog", page, "目前沒有廣告可以播放，請稍後再試。", false);

        var marks = Obj("BookMarks", page);
        var bookMark = Add<EventBookMarkControl>(marks);
        bookMark.EventBookMarkColor_Arr = new[] { Color.white, new Color(0.75f, 0.75f, 0.75f), new Color(0.3f, 0.3f, 0.3f), new Color(1f, 0.6f, 0.7f) };
        string[] names = { "共通", "小櫻", "雪乃", "美咲", "凜" };
        for (var i = 0; i < 5; i++)
        {
            // The loop variable is copied because the lambdas would otherwise share i and all see
            // 5 once the loop ends.
            var index = i;
            var mark = Button("BookMark" + i, marks, () =>
            {
                // The bookmark state is updated before the page changes to the same index.
                bookMark.ClickBookMark(index);
                characters.EventPageChange(index);
            }, names[i]);
            Add<EventBookMarkClass>(mark.gameObject);
        }

        var tutorialObject = Obj("EventTutorial", page);
        // The "Event" prefix names the parts EventTutorialGroup and EventTutorialNext. The next
        // button calls ShowNextTutorial.
        var tutorial = Add<EventTutorialControl>(tutorialObject);
        (tutorial.TutorialGroup, tutorial.Pic, tutorial.Txt, tutorial.Btn, tutorial.Mask) = Tutorial(tutorialObject, "Event", tutorial.ShowNextTutorial);
        return page;
    }

    // The native ad's frame: its parts show only when an ad has come; the mask fades at each load.
    static void NativeAd(GameObject canvas)
    {
        var go = Obj("NativeAd", canvas);
        var display = Add<MobPowerNativeDisplay>(go);
        display.bg = Picture("Background", go, false);
        display.iconImage = Picture("Icon", go, false);
        display.coverImage = Picture("Cover", go, false);
        display.Title = Label("Title", go);
        display.Title.gameObject.SetActive(false);
        display.Info_txt = Label("Info", go);
        display.Info_txt.gameObject.SetActive(false);
        // No listener is passed and no label is given, so the call-to-action's Text child is added
        // separately and kept as Cat_txt.
        display.Cat_Btn = Button("CallToAction", go, active: false).gameObject;
        display.Cat_txt = Label("Text", display.Cat_Btn);
        display.FadeMask = Picture("FadeMask", go);
    }

    static void MainGirl(GameObject canvas)
    {
        // The talk dialog starts hidden. The girl herself is a root object, not under the canvas,
        // and is also inactive at first.
        var talk = Obj("TalkDialog", canvas, false);
        var dialog = Add<TalkDialog>(talk);
        dialog.Dialog_txt = Label("Text", talk);
        var go = Obj("MainGirl", null, false);
        go.transform.position = new Vector3(0, -1.5f, -0.15f);
        // With an Animator and a BoxCollider2D, the girl is listed and tappable by the host once
        // she is active.
        Add<Animator>(go);
        Add<SpriteRenderer>(go);
        Add<BoxCollider2D>(go);
        var girl = Add<MainGirlClass>(go);
        // Her movement is bounded to x from -2 to 2 and y from -2.5 to -0.5.
        girl.RangeX = new Vector2(-2f, 2f);
        girl.RangeY = new Vector2(-2.5f, -0.5f);
        girl.Dialog = dialog;
        // MainGirControl lives on its own root object and holds the girl.
        Add<MainGirControl>("MainGirControl", null).Main_Girl = girl;
    }

    static void IllustratedPage(GameObject canvas)
    {
        var page = Obj("IllustratedPage", canvas, false);
        Button("IllustratedButton", canvas, () => page.SetActive(true), "圖鑑");
        Button("IllustratedClose", page, () => page.SetActive(false), "關閉");

        var cg = Picture("CGPicture", page, false);
        // The CG picture starts hidden. The Button added to it hides it again when it is clicked.
        Add<Button>(cg.gameObject).onClick.AddListener(() => cg.gameObject.SetActive(false));
        var explanationPage = Obj("ExplanationPage", page, false);
        var explanation = Add<ExplanationPageControl>(explanationPage);
        explanation.Name = Label("Name", explanationPage);
        explanation.Explanation = Label("Explanation", explanationPage);
        explanation.Picture = Picture("Picture", explanationPage);
        explanation.Cg_Picture = cg;
        Button("ExplanationClose", explanationPage, () => explanationPage.SetActive(false), "關閉");

        var group = Add<IllustratedGroupControl>(page);
        group.BookMark_ImageArr = new[] { Sprite("Image/UI/Tab_0"), Sprite("Image/UI/Tab_1") };
        group.BookMark_Arr = new[]
        {
            Button("GirlTab", page, () => group.ClickBookMark(0), "角色"),
            Button("GuestTab", page, () => group.ClickBookMark(1), "客人"),
            Button("CGTab", page, () => group.ClickBookMark(2), "CG"),
        };
        var items = Obj("Items", page);
        // Nine item buttons are made. Each one opens the explanation page with its own
        // IllustratedClass; item is declared inside the loop, so each listener keeps its own.
        for (var i = 0; i < 9; i++)
        {
            // The empty label gives each item a Text child that the host's show skips while it
            // stays empty.
            var button = Button("Item" + i, items, label: "");
            var item = Add<IllustratedClass>(button.gameObject);
            button.onClick.AddListener(() => explanation.ShowExplanationPage(item));
        }
    }

    static void SettingPage(GameObject canvas)
    {
        // The holder with the control stays active. Only the page under it is hidden until
        // SettingButton is clicked.
        var setting = Obj("Setting", canvas);
        var control = Add<SettingPageControl>(setting);
        var page = Obj("SettingPage", setting, false);
        Button("SettingButton", canvas, () => page.SetActive(true), "設定");
        // Both toggles start on, and each change calls the matching setting method.
        control.BGM_Toggle = Toggle("BGMToggle", page, _ => control.SettingBGM());
        control.SE_Toggle = Toggle("SEToggle", page, _ => control.SettingSE());
        // Both toggles get a ToggleAudio whose AudioName is "Click".
        Add<ToggleAudio>(control.BGM_Toggle.gameObject).AudioName = "Click";
        Add<ToggleAudio>(control.SE_Toggle.gameObject).AudioName = "Click";
        Button("RemoveAds", page, control.RemoveAds, "移除廣告");
        // Only the restore button is kept by the control. The other buttons are just wired.
        control.Restore_Button = Button("Restore", page, control.Restore, "恢復購買");
        Button("FanPage", page, control.LinkToFB, "粉絲專頁");
        Button("SettingClose", page, () => page.SetActive(false), "關閉");
    }
}
