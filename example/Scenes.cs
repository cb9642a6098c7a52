// The scenes in build order, as the editor's scene files would hold them: each builder makes the
// objects, sets the Inspector values the scripts read but never set, and wires the buttons.
using UnityEngine;
using static Ui;

static partial class Scenes
{
    /// <summary>
    /// Scenes are registered by name, and the prefabs with them, before Start loads Title.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Title", TitleScene);
        Engine.AddScene("Main", MainScene);
        Engine.AddScene("Story", StoryScene);
        Engine.AddScene("Work", WorkScene);
        Prefabs.Register();
    }

    static void TitleScene()
    {
        // The data controls are added before LocalDataControl, whose Awake finds them and reads
        // their list counts to size its defaults.
        var singleton = Obj("SingletonObject");
        Add<SingletonObject>(singleton);
        Add<EventDataControl>("EventDataControl", singleton);
        Add<StoryDataControl>("StoryDataControl", singleton);
        Add<GuestDataControl>("GuestDataControl", singleton);
        Add<MainGirlDataControl>("MainGirlDataControl", singleton);
        Add<IllustratedDataControl>("IllustratedDataControl", singleton);
        Add<LocalDataControl>("LocalDataControl", singleton);
        // Common chapters 0-7, then the routes' chapters and the endings.
        Add<StoryControl>("StoryControl", singleton).Price_Arr = new[] { 20, 50, 100, 150, 200, 300, 400, 500, 600, 800, 1000 };
        var bgm = Obj("BGM", singleton);
        // Only the BGM source gets a clip. The other audio source is left empty.
        Add<AudioSource>(bgm).clip = Resources.Load<AudioClip>("Audio/BGM/BGM_02");
        Add<BGMControl>(bgm);
        var audio = Obj("Audio", singleton);
        Add<AudioSource>(audio);
        Add<AudioControl>(audio);

        var ads = Obj("Ads", singleton);
        // Each ad manager gets its Android ad id.
        var admob = Add<AdmobManager>("Admob", ads);
        admob.Android_AdId = "admob-rewarded";
        admob.Android_Interstitial_AdId = "admob-interstitial";
        var mobPower = Add<MobPowerAdManager>("MobPower", ads);
        mobPower.Android_AdId = "mobpower-rewarded";
        var native = Add<MobPowerNativeObj>("MobPowerNative", ads);
        // The native object and its manager are wired to each other, in both directions.
        native.MobPowerAd_Manager = mobPower;
        mobPower.MobPowerNative_Obj = native;
        var viidle = Add<ViidleManager>("Viidle", ads);
        viidle.Android_AdId = "viidle-rewarded";
        // Ads_Arr holds the three rewarded-ad managers.
        Add<AdsControl>(ads).Ads_Arr = new AdsClass[] { admob, mobPower, viidle };

        Add<WorkBuffTimer>("WorkBuffTimer", singleton);
        Add<SpecialGuestTimer>("SpecialGuestTimer", singleton);
        // The first tutorial lives under the singleton object.
        FirstTutorial(singleton);

        var canvas = Obj("Canvas");
        // The title fade leads to Main, and the start button begins it.
        var fade = Fade(canvas, "Main");
        Button("StartButton", canvas, fade.FadeOut, "開始遊戲");
    }

    static void FirstTutorial(GameObject parent)
    {
        var go = Obj("FirstTutorial", parent);
        var tutorial = Add<FirstTutorialControl>(go);
        (tutorial.TutorialGroup, tutorial.Pic, tutorial.Txt, tutorial.Btn, tutorial.Mask) = Tutorial(go, "", tutorial.ShowNextTutorial);
        // Both tutorial action buttons start hidden inside the hidden tutorial group.
        tutorial.ToWork_Button = Button("ToWork", tutorial.TutorialGroup, tutorial.Action_0_Click, "去打工", false);
        tutorial.BackMain_Button = Button("BackMain", tutorial.TutorialGroup, tutorial.Action_2_Click, "回店裡", false);
    }

    static void TopBar(GameObject canvas)
    {
        // The top bar is built in both Main and Work, each time with its own UIControl.
        var bar = Obj("TopBar", canvas);
        var ui = Add<UIControl>(bar);
        ui.Money_txt = Label("Money", bar);
        ui.Achievement_txt = Label("Achievement", bar);
        ui.Chapter_txt = Label("Chapter", bar);
        ui.ChapterName_txt = Label("ChapterName", bar);
        ui.Progress_txt = Label("Progress", bar);
        ui.Progress_bar = Picture("ProgressBar", bar);
    }
}
