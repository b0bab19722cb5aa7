// Stand-in for Unity's legacy Animation, AnimationState and AnimationClip (UnityEngine): keeps clips, states and playing flags; a non-looping clip stops after its length of frame time (played backwards, at its start).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;   // blank art: one second
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        internal bool playing;
        internal AnimationState(string name, AnimationClip clip) { this.name = name; this.clip = clip; }
        public string name { get; set; }
        public AnimationClip clip { get; }
        public bool enabled { get { return playing; } set { playing = value; } }
        /// <summary>
        /// Weight is stored but never read here, so states on the same layer are not blended as in
        /// Unity. Whichever state Play last started simply runs alone.
        /// </summary>
        public float weight { get; set; } = 1f;
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
    }

    public sealed class Animation : Behaviour, IEnumerable, ITicking
    {
        List<AnimationState> states = new List<AnimationState>();
        List<string> queue = new List<string>();
        AnimationClip defaultClip;

        public AnimationClip clip { get { return defaultClip; } set { defaultClip = value; if (value != null && State(value.name) == null) AddClip(value, value.name); } }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get { return states.Any(s => s.playing); } }

        internal override void OnAttached() { Host.RegisterTicker(this); }
        internal override void AfterClone()
        {
            states = states.Select(s => new AnimationState(s.name, s.clip) { wrapMode = s.wrapMode, speed = s.speed, weight = s.weight, layer = s.layer }).ToList();
            queue = new List<string>();
        }

        AnimationState State(string name) { return states.FirstOrDefault(s => s.name == name); }

        // on an object made in the editor (a placeholder), every clip the code names is there, as blank art
        public AnimationState this[string name]
        {
            get
            {
                var s = State(name);
                if (s == null && gameObject != null && gameObject.placeholder && !string.IsNullOrEmpty(name))
                    s = AddState(new AnimationClip { name = name }, name);
                return s;
            }
        }
        AnimationState AddState(AnimationClip c, string name)
        {
            var s = new AnimationState(name, c) { wrapMode = c.wrapMode };
            states.RemoveAll(x => x.name == name);
            states.Add(s);
            return s;
        }

        public void AddClip(AnimationClip clip, string newName) { if (clip != null) AddState(clip, newName); }
        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }
        public void RemoveClip(AnimationClip clip) { states.RemoveAll(s => ReferenceEquals(s.clip, clip)); }
        public AnimationClip GetClip(string name) { return this[name]?.clip; }
        public int GetClipCount() { return states.Count; }
        public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }

        public bool Play() { return defaultClip != null && Play(defaultClip.name); }
        /// <summary>
        /// The PlayMode argument is ignored. Playing the default clip always stops only its own
        /// layer, whereas Unity's Play(PlayMode.StopAll) stops every state.
        /// </summary>
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            var s = this[animation];
            if (s == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
            if (gameObject != null && !gameObject.activeInHierarchy) return false;
            foreach (var o in states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.playing = false; o.time = 0f; }
            queue.Clear();
            if (!s.playing) s.time = 0f;
            s.playing = true;
            return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        /// <summary>
        /// The fade length is ignored, so the new state starts at once and the others stop on the
        /// spot. Unity instead fades the weights over that time.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }
        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            var s = this[animation];
            if (s == null) return null;
            if (queue == QueueMode.PlayNow || !isPlaying) Play(animation);
            else this.queue.Add(animation);
            return s;
        }
        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
        /// <summary>
        /// The fade length is ignored here too; this queues exactly like PlayQueued.
        /// </summary>
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
        public void Stop() { foreach (var s in states) { s.playing = false; s.time = 0f; } queue.Clear(); }
        public void Stop(string name) { var s = State(name); if (s != null) { s.playing = false; s.time = 0f; } }
        public void Rewind() { foreach (var s in states) s.time = 0f; }
        public void Rewind(string name) { var s = State(name); if (s != null) s.time = 0f; }
        public bool IsPlaying(string name) { var s = State(name); return s != null && s.playing; }
        /// <summary>
        /// This does nothing in this stub. Unity's Sample writes the current state's pose onto the
        /// object.
        /// </summary>
        public void Sample() { }

        public void Tick(float dt)
        {
            if (gameObject == null || !gameObject.activeInHierarchy || !enabled) return;
            foreach (var s in states.ToList())
            {
                if (!s.playing) continue;
                s.time += dt * s.speed;
                var mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                if ((mode == WrapMode.Default || mode == WrapMode.Once) && s.length >= 0f && (s.time >= s.length || s.time < 0f))
                {
                    s.playing = false;
                    s.time = 0f;
                }
            }
            if (!isPlaying && queue.Count > 0)
            {
                var next = queue[0];
                queue.RemoveAt(0);
                var rest = queue.ToList();
                Play(next);
                queue.AddRange(rest);
            }
        }
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
}
