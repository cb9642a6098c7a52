// Helpers for the scene builders: objects, components and UI as the editor would lay them out.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Ui
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    public static T Add<T>(string name, GameObject parent, bool active = true) where T : Component => Obj(name, parent, active).AddComponent<T>();

    public static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    public static Image Picture(string name, GameObject parent, bool active = true) => Add<Image>(name, parent, active);

    /// <summary>A button with an image and, when a label is given, a Text child; onClick as wired in the Inspector.</summary>
    public static Button Button(string name, GameObject parent, UnityAction onClick = null, string label = null, bool active = true)
    {
        var go = Obj(name, parent, active);
        Add<Image>(go);
        var button = Add<Button>(go);
        if (onClick != null) button.onClick.AddListener(onClick);
        if (label != null) Label("Text", go, label);
        return button;
    }

    public static Toggle Toggle(string name, GameObject parent, UnityAction<bool> onValueChanged, bool isOn = true)
    {
        var toggle = Add<Toggle>(name, parent);
        toggle.isOn = isOn;
        toggle.onValueChanged.AddListener(onValueChanged);
        return toggle;
    }

    /// <summary>
    /// A dialog, inactive until shown: a message, SelectA and, for a question, SelectB. A dialog
    /// whose buttons the code wires itself gets no wiring here; the others close on SelectA.
    /// </summary>
    public static DialogClass Dialog(string name, GameObject parent, string message, bool codeWired, bool question = false)
    {
        var go = Obj(name, parent, false);
        var dialog = Add<DialogClass>(go);
        dialog.Message_Txt = Label("Message", go, message);
        dialog.SelectA = Button("SelectA", go, codeWired ? null : () => go.SetActive(false), "確定");
        if (question) dialog.SelectB = Button("SelectB", go, null, "取消");
        return dialog;
    }

    /// <summary>A tutorial's parts: its group, hidden, with a picture, a text and the next button, then a mask.</summary>
    public static (GameObject, Image, Text, Button, GameObject) Tutorial(GameObject go, string prefix, UnityAction next)
    {
        var group = Obj(prefix + "TutorialGroup", go, false);
        return (group, Picture("Pic", group), Label("Txt", group), Button(prefix + "TutorialNext", group, next, "繼續"), Picture("Mask", go, false).gameObject);
    }

    public static SenceFadeEffect Fade(GameObject canvas, string sceneName)
    {
        var go = Obj("Fade", canvas);
        Add<Image>(go);
        var fade = Add<SenceFadeEffect>(go);
        fade.SceneName = sceneName;
        return fade;
    }

    public static Sprite Sprite(string path) => Resources.Load<Sprite>(path);
}
