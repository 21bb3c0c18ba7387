// Stand-in for Unity's audio (UnityEngine): AudioClip knows its length, AudioSource keeps play state against Time.time
// (a clip stops after clip.length seconds); nothing is heard.
using System;
using System.Text;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        AudioClip()
        {
            frequency = 44100;
        }

        public int samples { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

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
                // For MP3 the frequency stays at the fixed 44100, while Unity reports the clip's
                // own sample rate.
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
        float startTime;

        public AudioClip clip { get; set; }

        public bool isPlaying
        {
            get
            {
                if (!playing || clip == null)
                {
                    return false;
                }
                // The clip ends against scaled Time.time, so a changed Time.timeScale stretches or
                // shortens play here, unlike Unity, where playback does not follow the time scale.
                if (Time.time - startTime >= clip.length)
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
            startTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }

        internal override void OnEnableMessage()
        {
            if (clip != null)
            {
                // Any set clip starts on enable here, while Unity starts it only when playOnAwake
                // is set.
                Play();
            }
        }

        internal override void OnDisableMessage()
        {
            Stop();
        }
    }
}
