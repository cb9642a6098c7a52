// Stand-in for Unity's built-in components the scripts use: Animator (remembers its last
// trigger), AudioSource (prints what plays, plays its clip on awake), SpriteRenderer, TextMesh and BoxCollider2D (taps).
using System;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        /// <summary>The last trigger set, the state shown; for the host to print.</summary>
        public string state { get; private set; }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1;

        public void SetTrigger(string name) => state = name;
        // Bools only steer transitions between animation clips, which are not played here.
        public void SetBool(string name, bool value) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1;

        // Play On Awake, Unity's default: a source that holds a clip plays it when it wakes.
        void Awake() { if (clip != null) Play(); }

        public void Play() => Say("play", clip);
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) => Say("sound", clip);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Say("sound", clip);

        void Say(string what, AudioClip played) =>
            Console.WriteLine($"[{gameObject.name}] {what} {(played == null ? "(no clip)" : played.name)}{(mute ? " (muted)" : "")}");
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public class BoxCollider2D : Behaviour { }
}
