using UnityEngine;

public class SoundController : MonoBehaviour
{
    public static SoundController instance;
    public AudioSource audioBgm;
    public AudioSource audioEffect;

    void Awake()
    {
        instance = this;
    }

    public void stopALlMusic()
    {
        audioBgm.Stop();
        audioEffect.Stop();
    }

    public void PlayBgmSound(string name, bool loop)
    {
        audioBgm.clip = Resources.Load(ResourcePathDefine.ResourceSoundsPath + name) as AudioClip;
        audioBgm.loop = loop;
        if (!GameFacadeManager.Instance.IsCloseAudio)
        {
            audioBgm.Play();
        }
    }

    public void PlayEffectSound(string name, bool loop, float volume)
    {
        if (GameFacadeManager.Instance.IsCloseYinxiao)
        {
            return;
        }
        audioEffect.clip = Resources.Load(ResourcePathDefine.ResourceSoundsPath + name) as AudioClip;
        audioEffect.loop = loop;
        audioEffect.volume = volume;
        audioEffect.Play();
    }
}
