// Stand-in for Unity's animation components (UnityEngine): Animator and legacy Animation keep which state or clip plays
// and for how long (from Time.time); no poses are computed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationClip : Object
    {
        // Seconds; set by whoever builds the clip (the stand-in has no curves to measure).
        public float length { get; set; }

        // Poses go at the given time; there are no curves here, so only the arguments are checked.
        public void SampleAnimation(GameObject go, float time)
        {
            if (go == null)
            {
                throw new ArgumentNullException("go");
            }
            if (float.IsNaN(time))
            {
                throw new ArgumentException("time is NaN");
            }
        }
    }

    public class RuntimeAnimatorController : Object
    {
        AnimationClip[] clips = new AnimationClip[0];

        // The clips of the controller's states; a state plays the clip of its name.
        public AnimationClip[] animationClips
        {
            get { return clips; }
            set { clips = value ?? new AnimationClip[0]; }
        }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        internal float stateLength;
        internal float stateTime;

        public float length { get { return stateLength; } }
        public float normalizedTime { get { return stateLength > 0f ? stateTime / stateLength : 0f; } }

        // True for the state's short name or its "Layer.State" full path.
        public bool IsName(string name)
        {
            return name == stateName || name == "Base Layer." + stateName;
        }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip clipValue;

        public AnimationClip clip { get { return clipValue; } }
    }

    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> hashNames = new Dictionary<int, string>();

        [NonSerialized]
        string state;
        [NonSerialized]
        float stateTime;
        [NonSerialized]
        float stamp;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public bool isInitialized
        {
            get { return runtimeAnimatorController != null && gameObject != null && gameObject.activeInHierarchy; }
        }

        // Unity's name hash: CRC-32 of the UTF-8 name.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            int hash = (int)(crc ^ 0xFFFFFFFF);
            lock (hashNames)
            {
                hashNames[hash] = name ?? "";
            }
            return hash;
        }

        static string NameOf(int hash)
        {
            lock (hashNames)
            {
                string n;
                return hashNames.TryGetValue(hash, out n) ? n : hash.ToString();
            }
        }

        AnimationClip ClipOf(string stateName)
        {
            if (runtimeAnimatorController == null || stateName == null)
            {
                return null;
            }
            return runtimeAnimatorController.animationClips.FirstOrDefault(c => c != null && c.name == stateName);
        }

        // Moves the state clock on by the time since the last look, while the animator runs.
        void Sync()
        {
            float now = Time.time;
            if (state != null && enabled && gameObject != null && gameObject.activeInHierarchy)
            {
                stateTime += now - stamp;
            }
            stamp = now;
        }

        string CurrentState()
        {
            // With no state yet, the first clip's name becomes the state; Unity starts in the
            // controller's default state, which need not be the first entry of animationClips.
            if (state == null && runtimeAnimatorController != null)
            {
                AnimationClip first = runtimeAnimatorController.animationClips.FirstOrDefault(c => c != null);
                if (first != null)
                {
                    state = first.name;
                    stateTime = 0f;
                    stamp = Time.time;
                }
            }
            return state;
        }

        public void Play(int stateNameHash) { Play(NameOf(stateNameHash), -1, float.NegativeInfinity); }

        // normalizedTime -Infinity keeps the time when the state already plays, else starts at 0.
        public void Play(string stateName, int layer, float normalizedTime)
        {
            // The layer is ignored and the switch happens at once, where Unity applies Play at the
            // next animator update and warns on an unknown state; here any name is taken, and a
            // state without a clip counts as 1 second long.
            Sync();
            bool same = stateName == CurrentState();
            state = stateName;
            if (float.IsNegativeInfinity(normalizedTime))
            {
                if (!same)
                {
                    stateTime = 0f;
                }
                return;
            }
            stateTime = normalizedTime * StateLength();
        }

        float StateLength()
        {
            AnimationClip clip = ClipOf(state);
            return clip != null ? clip.length : 1f;
        }

        // Advances the animator by deltaTime seconds.
        public void Update(float deltaTime)
        {
            // Only the state clock moves; no transitions are ever taken, unlike Unity, whose
            // Update also runs the state machine.
            Sync();
            stateTime += deltaTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Sync();
            string current = CurrentState() ?? "";
            AnimationClip clip = ClipOf(current);
            return new AnimatorStateInfo
            {
                stateName = current,
                stateLength = clip != null ? clip.length : 1f,
                stateTime = stateTime
            };
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            AnimationClip clip = ClipOf(CurrentState());
            return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clipValue = clip } };
        }
    }

    public class AnimationState
    {
        internal float startTime;
        internal float pausedTime;
        internal bool playing;

        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        // Seconds played; a clip stops by itself at its end.
        public float time
        {
            get
            {
                if (!playing)
                {
                    return pausedTime;
                }
                // There is no wrapMode or speed: every clip plays once at speed 1 and rewinds to 0
                // at its end, where Unity can also loop, ping-pong or clamp.
                float t = Time.time - startTime;
                if (t >= length)
                {
                    playing = false;
                    pausedTime = 0f;
                    return 0f;
                }
                return t;
            }
            set
            {
                if (playing)
                {
                    startTime = Time.time - value;
                }
                else
                {
                    pausedTime = value;
                }
            }
        }

        public bool enabled
        {
            get { float unused = time; return playing; }
            set
            {
                if (value == playing)
                {
                    return;
                }
                if (value)
                {
                    playing = true;
                    startTime = Time.time - pausedTime;
                }
                else
                {
                    pausedTime = time;
                    playing = false;
                }
            }
        }
    }

    public class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationClip clip { get; set; }

        public AnimationState this[string name]
        {
            get { return states.FirstOrDefault(s => s.name == name); }
        }

        public bool isPlaying
        {
            get { return states.Any(s => s.enabled); }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.enabled;
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null)
            {
                throw new NullReferenceException("clip is null");
            }
            RemoveClip(newName);
            states.Add(new AnimationState { name = newName, clip = clip });
        }

        public void RemoveClip(string clipName)
        {
            states.RemoveAll(s => s.name == clipName);
        }

        // Plays the default clip (added under its name if missing); false without one.
        public bool Play()
        {
            if (clip == null)
            {
                return false;
            }
            AnimationState s = states.FirstOrDefault(x => x.clip == clip) ?? this[clip.name];
            if (s == null)
            {
                AddClip(clip, clip.name);
                s = this[clip.name];
            }
            return Play(s.name, PlayMode.StopSameLayer);
        }

        // Restarts the named clip from 0 and stops the others (the stand-in has a single layer).
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null || !isActiveAndEnabled)
            {
                return false;
            }
            // The mode is ignored: StopSameLayer and StopAll alike stop every other clip.
            foreach (AnimationState other in states)
            {
                if (other != s)
                {
                    other.enabled = false;
                    other.time = 0f;
                }
            }
            s.enabled = false;
            s.time = 0f;
            s.enabled = true;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in states)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        internal override void OnEnableMessage()
        {
            // There is no playAutomatically flag, so the default clip always starts on enable;
            // Unity starts it only when playAutomatically is set.
            if (clip != null && !isPlaying)
            {
                Play();
            }
        }
    }
}
