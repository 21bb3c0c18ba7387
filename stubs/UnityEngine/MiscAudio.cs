// Stand-in for Unity's audio (UnityEngine): AudioClip knows its length, AudioSource keeps play state against Time.time
// (a non-looping clip stops after clip.length seconds); nothing is heard.
using System;
using System.Text;

namespace UnityEngine
{
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }

    public sealed class AudioClip : Object
    {
        AudioClip()
        {
            frequency = 44100;
            channels = 1;
        }

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (channels <= 0 || frequency <= 0 || lengthSamples < 0)
            {
                throw new ArgumentException("Audio clip needs positive channels and frequency and a non-negative length.");
            }
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }

        // An audio file's clip, its length from the WAV header or, for MP3, from the first frame's bit rate.
        internal static AudioClip FromFile(string name, byte[] data)
        {
            var clip = new AudioClip { name = name };
            if (data == null)
            {
                return clip;
            }
            if (data.Length >= 12 && Encoding.ASCII.GetString(data, 0, 4) == "RIFF" && Encoding.ASCII.GetString(data, 8, 4) == "WAVE")
            {
                int at = 12;
                int bytesPerFrame = 0;
                while (at + 8 <= data.Length)
                {
                    string id = Encoding.ASCII.GetString(data, at, 4);
                    int size = BitConverter.ToInt32(data, at + 4);
                    if (id == "fmt " && at + 24 <= data.Length)
                    {
                        clip.channels = BitConverter.ToInt16(data, at + 10);
                        clip.frequency = BitConverter.ToInt32(data, at + 12);
                        bytesPerFrame = BitConverter.ToInt16(data, at + 20);
                    }
                    else if (id == "data" && bytesPerFrame > 0)
                    {
                        clip.samples = Math.Min(size, data.Length - at - 8) / bytesPerFrame;
                        break;
                    }
                    at += 8 + size + (size & 1);
                }
                return clip;
            }
            int kbps = Mp3BitRate(data);
            if (kbps > 0)
            {
                clip.channels = 2;
                clip.samples = (int)((long)data.Length * 8 * clip.frequency / (kbps * 1000L));
            }
            return clip;
        }

        static int Mp3BitRate(byte[] d)
        {
            int i = 0;
            if (d.Length > 10 && d[0] == 'I' && d[1] == 'D' && d[2] == '3')
            {
                i = 10 + ((d[6] & 0x7F) << 21 | (d[7] & 0x7F) << 14 | (d[8] & 0x7F) << 7 | (d[9] & 0x7F));
            }
            int[] mpeg1Layer3 = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 0 };
            for (; i + 3 < d.Length; i++)
            {
                if (d[i] == 0xFF && (d[i + 1] & 0xE0) == 0xE0)
                {
                    int rate = mpeg1Layer3[(d[i + 2] >> 4) & 0x0F];
                    if (rate > 0)
                    {
                        return rate;
                    }
                }
            }
            return 0;
        }
    }

    public class AudioSource : Behaviour
    {
        [NonSerialized]
        bool playing;
        [NonSerialized]
        bool paused;
        [NonSerialized]
        float startTime;
        [NonSerialized]
        float pausedAt;
        [NonSerialized]
        float oneShotEnd;
        float vol = 1f;

        protected AudioSource()
        {
            pitch = 1f;
            playOnAwake = true;
        }

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; }
        public float pitch { get; set; }
        public float spatialBlend { get; set; }
        public int priority { get; set; }
        public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }

        float Rate { get { return Math.Abs(pitch) > 0f ? Math.Abs(pitch) : 0f; } }

        // Seconds into the clip.
        public float time
        {
            get
            {
                if (!playing)
                {
                    return 0f;
                }
                float t = (paused ? pausedAt : Time.time - startTime) * Rate;
                float len = clip != null ? clip.length : 0f;
                return loop && len > 0f ? t % len : Math.Min(t, len);
            }
            set
            {
                float r = Rate > 0f ? Rate : 1f;
                if (paused)
                {
                    pausedAt = value / r;
                }
                else
                {
                    startTime = Time.time - value / r;
                }
            }
        }

        public bool isPlaying
        {
            get
            {
                if (Time.time < oneShotEnd)
                {
                    return true;
                }
                if (!playing || paused || clip == null)
                {
                    return false;
                }
                if (!loop && (Time.time - startTime) * Rate >= clip.length)
                {
                    playing = false;
                    return false;
                }
                return true;
            }
        }

        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            if (clip == null)
            {
                return;
            }
            playing = true;
            paused = false;
            startTime = Time.time;
        }

        public void Play(ulong delay)
        {
            PlayDelayed(delay / 44100f);
        }

        public void PlayDelayed(float delay)
        {
            Play();
            startTime = Time.time + delay;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !isActiveAndEnabled)
            {
                return;
            }
            float r = Rate > 0f ? Rate : 1f;
            oneShotEnd = Math.Max(oneShotEnd, Time.time + clip.length / r);
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            oneShotEnd = 0f;
        }

        public void Pause()
        {
            if (playing && !paused)
            {
                pausedAt = Time.time - startTime;
                paused = true;
            }
        }

        public void UnPause()
        {
            if (playing && paused)
            {
                startTime = Time.time - pausedAt;
                paused = false;
            }
        }

        internal override void OnEnableMessage()
        {
            if (playOnAwake && clip != null)
            {
                Play();
            }
        }

        internal override void OnDisableMessage()
        {
            Stop();
        }
    }

    public sealed class AudioListener : Behaviour
    {
        AudioListener()
        {
        }

        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
