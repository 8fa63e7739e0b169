// Stand-in for Unity's built-in components that the game uses: Camera, Canvas, CanvasGroup,
// AudioSource (state only), Animator (clip events written in the prefab), 2D colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour { }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        [NonSerialized] bool playing;
        [NonSerialized] bool paused;
        // The last clip played with PlayOneShot.
        [NonSerialized] public AudioClip lastOneShot;

        public bool isPlaying { get { return playing && !paused; } }
        public void Play() { playing = true; paused = false; }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
        public void PlayOneShot(AudioClip c) { lastOneShot = c; }
    }

    // One animation event: `delay` seconds after the clip starts, `method` is sent to the object.
    // A clip starts when the bool parameter `trigger` turns true, or, with no trigger, when the
    // Animator starts playing (enabled on an active object). A clip that loops sends it again
    // every `loop` seconds. A clip may also switch on an object under the Animator's own
    // (`activate`, its path), as a clip's active curve does.
    [Serializable]
    public class AnimationClipEvent
    {
        public string trigger;
        public float delay;
        public string method;
        public float loop;
        public string activate;
    }

    public class Animator : Behaviour
    {
        public List<AnimationClipEvent> events = new List<AnimationClipEvent>();
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] readonly List<(AnimationClipEvent ev, float left)> pending = new List<(AnimationClipEvent, float)>();

        public void SetBool(string name, bool value)
        {
            bool old = GetBool(name);
            bools[name] = value;
            if (value && !old && isActiveAndEnabled) Begin(name);
        }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }

        void Begin(string trigger)
        {
            foreach (AnimationClipEvent e in events)
                if ((e.trigger ?? string.Empty) == trigger) pending.Add((e, e.delay));
        }

        internal override void OnEnabledInternal() { Begin(string.Empty); }
        internal override void OnDisabledInternal()
        {
            pending.Clear();
            bools.Clear();
        }

        // Advances the pending clip events by one frame and sends those that are due.
        internal void Tick(float dt)
        {
            if (pending.Count == 0) return;
            List<AnimationClipEvent> due = new List<AnimationClipEvent>();
            for (int i = 0; i < pending.Count; i++)
            {
                var p = pending[i];
                p.left -= dt;
                pending[i] = p;
                if (p.left <= 1e-4f) due.Add(p.ev);
            }
            pending.RemoveAll(p => p.left <= 1e-4f);
            foreach (AnimationClipEvent e in due)
                if (e.loop > 0) pending.Add((e, e.loop));
            foreach (AnimationClipEvent e in due)
            {
                if (!isActiveAndEnabled) break;
                if (!string.IsNullOrEmpty(e.activate) && transform.Find(e.activate) != null)
                    transform.Find(e.activate).gameObject.SetActive(true);
                if (!string.IsNullOrEmpty(e.method)) gameObject.SendMessage(e.method);
            }
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }
}
