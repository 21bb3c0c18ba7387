// Stand-in for Unity's animation components (UnityEngine): Animator and legacy Animation keep which state or clip plays
// and for how long (from Time.time), with parameters set and read back; no poses are computed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationClip : Object
    {
        public AnimationClip()
        {
            frameRate = 60f;
            legacy = true;
        }

        // Seconds; set by whoever builds the clip (the stand-in has no curves to measure).
        public float length { get; set; }
        public float frameRate { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public bool isLooping { get { return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong; } }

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
        internal float stateSpeed;
        internal bool looping;

        public int fullPathHash { get { return Animator.StringToHash("Base Layer." + stateName); } }
        public int shortNameHash { get { return Animator.StringToHash(stateName ?? ""); } }
        public int nameHash { get { return fullPathHash; } }
        public int tagHash { get { return 0; } }
        public float length { get { return stateLength; } }
        public float normalizedTime { get { return stateLength > 0f ? stateTime / stateLength : 0f; } }
        public float speed { get { return stateSpeed; } }
        public float speedMultiplier { get { return 1f; } }
        public bool loop { get { return looping; } }

        // True for the state's short name or its "Layer.State" full path.
        public bool IsName(string name)
        {
            return name == stateName || name == "Base Layer." + stateName;
        }

        public bool IsTag(string tag)
        {
            return false;
        }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip clipValue;
        internal float weightValue;

        public AnimationClip clip { get { return clipValue; } }
        public float weight { get { return weightValue; } }
    }

    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }

    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> hashNames = new Dictionary<int, string>();

        [NonSerialized]
        Dictionary<int, object> parameters = new Dictionary<int, object>();
        [NonSerialized]
        string state;
        [NonSerialized]
        float stateTime;
        [NonSerialized]
        float stamp;

        protected Animator()
        {
            speed = 1f;
        }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; }
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }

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

        // Moves the state clock on by the scaled time since the last look, while the animator runs.
        void Sync()
        {
            float now = Time.time;
            if (state != null && enabled && gameObject != null && gameObject.activeInHierarchy)
            {
                stateTime += (now - stamp) * speed;
            }
            stamp = now;
        }

        string CurrentState()
        {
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

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(int stateNameHash) { Play(NameOf(stateNameHash), -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(NameOf(stateNameHash), layer, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { Play(NameOf(stateNameHash), layer, normalizedTime); }

        // normalizedTime -Infinity keeps the time when the state already plays, else starts at 0.
        public void Play(string stateName, int layer, float normalizedTime)
        {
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

        public void CrossFade(string stateName, float normalizedTransitionDuration)
        {
            Play(stateName, -1, 0f);
        }

        float StateLength()
        {
            AnimationClip clip = ClipOf(state);
            return clip != null ? clip.length : 1f;
        }

        // Advances the animator by deltaTime seconds (scaled by speed).
        public void Update(float deltaTime)
        {
            Sync();
            stateTime += deltaTime * speed;
        }

        public void Rebind()
        {
            state = null;
            stateTime = 0f;
            stamp = Time.time;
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
                stateTime = stateTime,
                stateSpeed = speed,
                looping = clip != null && clip.isLooping
            };
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            AnimationClip clip = ClipOf(CurrentState());
            return clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clipValue = clip, weightValue = 1f } };
        }

        T Get<T>(int id)
        {
            object v;
            return parameters.TryGetValue(id, out v) && v is T ? (T)v : default(T);
        }

        public void SetBool(string name, bool value) { parameters[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { parameters[id] = value; }
        public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
        public bool GetBool(int id) { return Get<bool>(id); }
        public void SetInteger(string name, int value) { parameters[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { parameters[id] = value; }
        public int GetInteger(string name) { return Get<int>(StringToHash(name)); }
        public int GetInteger(int id) { return Get<int>(id); }
        public void SetFloat(string name, float value) { parameters[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { parameters[id] = value; }
        public float GetFloat(string name) { return Get<float>(StringToHash(name)); }
        public float GetFloat(int id) { return Get<float>(id); }
        public void SetTrigger(string name) { parameters[StringToHash(name)] = true; }
        public void SetTrigger(int id) { parameters[id] = true; }
        public void ResetTrigger(string name) { parameters[StringToHash(name)] = false; }
        public void ResetTrigger(int id) { parameters[id] = false; }
    }

    public class AnimationState
    {
        internal Animation owner;
        internal float startTime;
        internal float pausedTime;
        internal bool playing;

        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public int layer { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        WrapMode EffectiveWrap
        {
            get
            {
                if (wrapMode != WrapMode.Default)
                {
                    return wrapMode;
                }
                if (owner != null && owner.wrapMode != WrapMode.Default)
                {
                    return owner.wrapMode;
                }
                return clip != null ? clip.wrapMode : WrapMode.Default;
            }
        }

        // Seconds played; a non-looping clip stops by itself at its end.
        public float time
        {
            get
            {
                if (!playing)
                {
                    return pausedTime;
                }
                float t = (Time.time - startTime) * speed;
                WrapMode wrap = EffectiveWrap;
                if (wrap != WrapMode.Loop && wrap != WrapMode.PingPong && wrap != WrapMode.ClampForever && t >= length)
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
                    startTime = Time.time - (speed != 0f ? value / speed : 0f);
                }
                else
                {
                    pausedTime = value;
                }
            }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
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
                    startTime = Time.time - (speed != 0f ? pausedTime / speed : 0f);
                }
                else
                {
                    pausedTime = time;
                    playing = false;
                }
            }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        protected Animation()
        {
            playAutomatically = true;
        }

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; }
        public WrapMode wrapMode { get; set; }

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

        public int GetClipCount()
        {
            return states.Count;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null)
            {
                throw new NullReferenceException("clip is null");
            }
            RemoveClip(newName);
            states.Add(new AnimationState { owner = this, name = newName, clip = clip });
        }

        public void RemoveClip(string clipName)
        {
            states.RemoveAll(s => s.name == clipName);
        }

        public void RemoveClip(AnimationClip clip)
        {
            states.RemoveAll(s => s.clip == clip);
        }

        // Plays the default clip (added under its name if missing); false without one.
        public bool Play()
        {
            return Play(PlayMode.StopSameLayer);
        }

        public bool Play(PlayMode mode)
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
            return Play(s.name, mode);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        // Restarts the named clip from 0 and stops the others (of its layer, or all).
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null || !isActiveAndEnabled)
            {
                return false;
            }
            foreach (AnimationState other in states)
            {
                if (other != s && (mode == PlayMode.StopAll || other.layer == s.layer))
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

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        public void CrossFade(string animation)
        {
            Play(animation, PlayMode.StopSameLayer);
        }

        public IEnumerator GetEnumerator()
        {
            return states.ToList().GetEnumerator();
        }

        internal override void OnEnableMessage()
        {
            if (playAutomatically && clip != null && !isPlaying)
            {
                Play();
            }
        }
    }
}
