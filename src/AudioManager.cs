/*
 * Singleton component that plays background music on its own AudioSource and a separate spawned
 * object for each sound effect. PlayFxAudio loads the clip, and CreateTimeFxAudio instantiates an
 * effect prefab under the manager. That object is scheduled for destruction after the clip length
 * plus DELAY_TIME. Spawned effects are also queued, and the oldest is destroyed once the queue
 * reaches TIME_AUDIO_LENGTH. The constructor registers the instance and OnDestroyEx clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理类器
/// </summary>
public class AudioManager : MonoBehaviourSingleton<AudioManager>
{
    private const string FX_PREFAB_NAME = "Audio/FxAudioPrefab";

    [SerializeField]
    private float DELAY_TIME = 1;

    [SerializeField]
    private int TIME_AUDIO_LENGTH = 1;

    private Queue<GameObject> timeFxAudioList = new Queue<GameObject>();

    protected AudioManager()
    {
        // A second construction is logged, but the newer object still replaces the registered
        // instance.
        if (AudioManager.instance != null)
        {
            Log.Error("AudioManager Recreate！");
        }
        AudioManager.instance = this;
    }

    protected override void OnDestroyEx()
    {
        AudioManager.instance = null;
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public bool PlayMusic(string path)
    {
        AudioSource audio = transform.GetComponent<AudioSource>();
        if (audio == null) return false;
        var clip = ResourceMgr.Load(path) as AudioClip;
        if (clip == null) return false;
        audio.clip = clip;
        audio.Play();
        return true;
    }

	/// <summary>
	/// 播放音效
	/// </summary>
	/// <param name="prefix"></param>
	/// <param name="path"></param>
	/// <returns></returns>
	public bool PlayFxAudio(string prefix, string path)
	{
		// The same prefix is applied to the clip path and to the effect prefab path.
		var clip = ResourceMgr.Load(prefix + path) as AudioClip;
		if (clip == null) return false;
		GameObject audio = CreateTimeFxAudio(prefix, clip.length);
		if (audio == null) return false;
		AudioSource source = audio.GetComponent<AudioSource>();
		if (source == null)	return false;
		source.clip = clip;
		source.Play();
		return true;
	}


    /// <summary>
    /// 停止播放背景音乐
    /// </summary>
    /// <returns></returns>
    public bool StopMusic()
    {
        AudioSource audio = transform.GetComponent<AudioSource>();
        if (audio == null) return false;
        audio.Stop();
        return true;
    }

    private GameObject CreateTimeFxAudio(string prefix, float time)
    {
        if (AudioManager.instance != null)
        {
            var prefab = ResourceMgr.Load<GameObject>(prefix + FX_PREFAB_NAME);
            GameObject fxAudio = GameObject.Instantiate(prefab, AudioManager.instance.transform);

            // Example: a 2.5-second clip with DELAY_TIME 1 is destroyed after 3.5 seconds. The
            // null check covers objects already destroyed when the queue evicted them.
            StartCoroutine(DelayedCallback(time + DELAY_TIME, ()=> {
                if (fxAudio != null) {
                    Destroy(fxAudio);
                }
            }));

            // With the field's default of 1, each new effect destroys the previous one, so only
            // the latest effect keeps sounding.
            if (timeFxAudioList.Count >= TIME_AUDIO_LENGTH) {
                Destroy(timeFxAudioList.Dequeue());
            }
            timeFxAudioList.Enqueue(fxAudio);

            return fxAudio;
        }
        return null;
    }

    private IEnumerator DelayedCallback(float time, AudioCallBack callback)
    {
        yield return new WaitForSeconds(time);
        callback();
    }

    private delegate void AudioCallBack();
}
