// The prefabs under Resources/Prefabs, as factories the engine runs for Load and Instantiate.
using UnityEngine;
using UnityEngine.UI;
using static Ui;

/// <summary>
/// Maps resource paths to factories that build each prefab's objects when the path is used.
/// </summary>
static class Prefabs
{
    public static void Register()
    {
        Engine.AddPrefab("Prefabs/Work/Prototype/Prefab", Guest);
        // Eight guest looks are registered, Guest_0 to Guest_7.
        for (var i = 0; i < 8; i++)
        {
            var type = "Guest_" + i;
            // type is declared inside the loop, so each factory builds the look it was registered
            // for.
            Engine.AddPrefab("Prefabs/Work/Guest/" + type, () => Animated(type));
        }
        Engine.AddPrefab("Prefabs/Main/Girl/Girl_0", () => Animated("Girl_0"));
        Engine.AddPrefab("Prefabs/Event/Chapter", Chapter);
        Engine.AddPrefab("Prefabs/Event/Result", Result);
    }

    // A guest's look: an Animator whose controller is named after the guest type.
    static GameObject Animated(string controller)
    {
        var go = Obj(controller);
        // The host's show prints this controller name for each tappable guest.
        Add<Animator>(go).runtimeAnimatorController = new RuntimeAnimatorController { name = controller };
        return go;
    }

    static GameObject Guest()
    {
        // An Animator, a SpriteRenderer and a BoxCollider2D make each guest tappable once it is
        // active. Its movement is bounded to x from -2.2 to 2.2 and y from -3 to 1.
        var go = Obj("Prefab");
        Add<Animator>(go);
        Add<SpriteRenderer>(go);
        Add<BoxCollider2D>(go);
        var guest = Add<GuestClass>(go);
        guest.RangeX = new Vector2(-2.2f, 2.2f);
        guest.RangeY = new Vector2(-3f, 1f);
        return go;
    }

    static GameObject Chapter()
    {
        var go = Obj("Chapter");
        var chapter = Add<ChapterClass>(go);
        chapter.Chapter_Button = Button("ChapterButton", go, label: "");
        chapter.Question = Obj("Question", go);
        Add<Image>(chapter.Question);
        Label("Text", chapter.Question);
        chapter.SelectA_Button = Option(go, "A");
        chapter.SelectB_Button = Option(go, "B");
        // The chapter gets five line images, each using the same line sprite.
        chapter.Line_Arr = new Image[5];
        for (var i = 0; i < 5; i++)
        {
            chapter.Line_Arr[i] = Picture("Line" + i, go);
            chapter.Line_Arr[i].sprite = Sprite("Image/UI/Line");
        }
        return go;
    }

    static EventClass Option(GameObject chapter, string name)
    {
        var button = Button(name, chapter);
        var option = Add<EventClass>(button.gameObject);
        option.SelectName = name;
        option.Txt = Label("Text", button.gameObject);
        // Three colours are set for the option's states.
        option.Color_Arr = new[] { new Color(0.75f, 0.75f, 0.75f), Color.white, new Color(1f, 0.85f, 0.4f) };
        // The listener is added after the EventClass exists, so a click runs that option's
        // onClick.
        button.onClick.AddListener(option.onClick);
        return option;
    }

    static GameObject Result()
    {
        var go = Obj("Result");
        var result = Add<ResulClass>(go);
        // The two ending buttons jump to story 0 and story 1.
        result.SelectA_Button = Button("EndingA", go, () => result.JumpToStory(0), "");
        result.SelectB_Button = Button("EndingB", go, () => result.JumpToStory(1), "");
        return go;
    }
}
