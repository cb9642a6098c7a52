// The Story scene: the stage (background, dissolving old background, character, expression and
// the dimming overlay), the dialog box with name, text, view caption and next mark, the two
// options, and a full-screen button that advances the story.
using UnityEngine;
using UnityEngine.UI;
using static Ui;

static partial class Scenes
{
    /// <summary>
    /// Leaving the story fades back to Main.
    /// </summary>
    static void StoryScene()
    {
        var canvas = Obj("Canvas");
        Fade(canvas, "Main");
        Add<StoryActionControl>("StoryActionControl", canvas);

        // The stage and the dialog box are both children of Shake, and each also carries a Shake
        // component.
        var shake = Add<StoryShakeControl>("Shake", canvas);
        shake.Power = 0.2f;
        var stage = Obj("Stage", shake.gameObject);
        Add<Shake>(stage);
        var background = Picture("Background", stage);
        // The old background is a second picture above the background, driven by the change
        // effect.
        Add<StoryChangeBackGroundEffect>(Picture("FadeOutBackground", stage).gameObject);
        // The character starts hidden. The expression is its child, so it hides along with it.
        var character = Picture("Character", stage, false);
        var expression = Picture("Expression", character.gameObject, false);
        // The dimming overlay is half-transparent black and is active when the scene starts.
        var dim = Picture("CharacterFade", stage);
        dim.sprite = Sprite("Image/UI/Dim");
        dim.color = new Color(0, 0, 0, 0.5f);
        Add<CharacterFade>(dim.gameObject);

        var box = Obj("DialogBox", shake.gameObject);
        Add<Shake>(box);
        var boxImage = Add<Image>(box);
        var view = Obj("View", box, false);
        var viewText = Label("Text", view);
        var nameText = Label("Name", box);
        var dialogText = Label("Dialog", box);
        var next = Obj("NextPoint", box);

        var colors = Add<StoryColorControl>(box);
        // Fill and outline colours come in index pairs for the name outline, the dialog outline
        // and the box image.
        colors.Color_Arr = new[] { Color.white, new Color(0.2f, 0.2f, 0.3f) };
        colors.OutLineColor_Arr = new[] { new Color(0.3f, 0.2f, 0.1f), Color.white };
        colors.Outline_Arr = new[] { Add<Outline>(nameText.gameObject), Add<Outline>(dialogText.gameObject) };
        colors.Image_Arr = new[] { boxImage };

        var select = Add<StorySelectControl>("Select", canvas);
        // Both options are wired to report to the same select control.
        select.Select_A = Option(select, "SelectA");
        select.Select_B = Option(select, "SelectB");

        var player = Add<StoryPlayer>("StoryPlayer", canvas);
        player.Background = background;
        player.Character = character;
        player.Expression = expression;
        player.View_obj = view;
        player.View_Txt = viewText;
        player.Name_Txt = nameText;
        player.Dialog_Txt = dialogText;
        player.NextPoint = next;
        // The full-screen button, added last, calls Skip to advance the story.
        Button("Screen", canvas, player.Skip);
    }

    static SelectClass Option(StorySelectControl select, string name)
    {
        var button = Button(name, select.gameObject);
        var option = Add<SelectClass>(button.gameObject);
        option.Select_Txt = Label("Text", button.gameObject);
        // The click passes its own option to the select control.
        button.onClick.AddListener(() => select.ClickSelect(option));
        return option;
    }
}
