/*
 * Plays sound effects and background music through a singleton GameObject that is created on first
 * use and holds three kinds of AudioSource: the component's own source for shared effects, a child
 * "BackgroundMusic" source, and per-type children under "AudioParent" for temporary effects. Clips
 * are loaded by enum name through ResourcesManager on first request and cached in one dictionary
 * for effects and one for music. Mute state and both volumes are written to a JSON text file by
 * SaveSet and read back by LoadSet at the end of Init, so settings survive restarts. Callers go
 * through Instance, and OnDestroy clears it so the next access rebuilds the object.
 */
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;

/// <summary>
/// RequireComponent makes AddComponent&lt;AudioManager&gt; in Instance also add an AudioSource,
/// which Init then takes as the shared effect source.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour {
    /// <summary>
    /// Each member's ToString name is passed to ResourcesManager.GetAudio to load its clip and also
    /// names its temporary source object, so renaming a member changes which asset loads.
    /// </summary>
    public enum AudioSoundType
    {
        None,
        //音效
        delete,
        dianliu,
        get,
        chouti,
        kaiguizi,
        qiaomen,
        niu,
        paodanfeichu,
        paoxiao,
        qiaoji,
        qiaoqiang,
        qiche,
        shejian,
        shudao,
        shuihua,
        shuiliu,
        yao,
        yikai,
        yinxian,
        yundao,
        zhangyutumoshui,
        zombie,
        lalian,
        lajitong_yaohuang,
        lajitong_gaizi,
        kanshu,
        jinshuluodi,
        hua,
        heshui,
        gui,
        gouchuanqi2,
        glass_break,
        duzijiao,
        dog,
        dianju,
        chuifeng,
        cadi,
        bianda,
        bengta,
        baozupo,
        baozha,
        huanhu,
        gandong,
        UIchenggong,
        UIshibai,

        //BGM
        bg,
        baba_dage,
        baba_koushao,
        baba_laiba,
        baba_ya,
        mama_canjiao,
        mama_fanren,
        mama_duibiqi,
        kaimen,
    }
    /// <summary>
    /// Null until the first Instance access, and null again after OnDestroy.
    /// </summary>
    private static AudioManager _instance = null;
    private AudioSource _soundSource;   //  音效组件
    private AudioSource _musicSource;   //  背景音乐组件

    /// <summary>
    /// Parent of the per-type temporary sources; each child is named after its AudioSoundType so
    /// PlayTempSound and StopSound(type) can find it again by name.
    /// </summary>
    private Transform tempAudioParent;


    /// <summary>
    /// A key present here is also required before PlayTempSound reuses an existing child;
    /// ClearAllTempAudio removes keys together with their objects.
    /// </summary>
    private Dictionary<AudioSoundType, AudioClip> sound_clipDict = new Dictionary<AudioSoundType, AudioClip>();  //  所有音效类剪辑
    private Dictionary<AudioSoundType, AudioClip> music_clipDict = new Dictionary<AudioSoundType, AudioClip>();  //  所有背景音乐剪辑


    public static AudioManager Instance
    {
        get
        {
            // Init is private and is called only from this branch, so sources are set up only for
            // a manager created through Instance.
            if (_instance == null)
            {
                GameObject go = new GameObject();
                _instance = go.AddComponent<AudioManager>();
                // GetType().ToString() gives the class name, so the object is named AudioManager.
                go.name = _instance.GetType().ToString();
                _instance.Init();

            }
            return _instance;
        }
    }

    //保存音效开关设定
    private void SaveSet()
    {
        // Every value is written as a string, e.g. {"mute":"False","muisc":"0.5","sound":"0.5"}.
        // LoadSet reads the same "muisc" spelling back.
        StringBuilder data = new StringBuilder("{");
        data.Append("\"mute\":\"" + _musicSource.mute.ToString());
        data.Append("\",\"muisc\":\"" + _musicSource.volume);
        data.Append("\",\"sound\":\"" + _soundSource.volume + "\"}");
        MiscUtils.CreateTextFile(UtilPath.audioConfigPath, data.ToString());
    }

    //读取本地音效开关设定
    private void LoadSet()
    {
        // Without the file the sources keep their AudioSource defaults, and nothing is written
        // until MusicValue or MuteAllSound calls SaveSet.
        if (System.IO.File.Exists(UtilPath.audioConfigPath))
        {
            string data = System.IO.File.ReadAllText(UtilPath.audioConfigPath);
            JsonData jd = JsonMapper.ToObject(data);
            if (jd != null)
            {
                // The single stored mute flag is applied to both sources, matching MuteAllSound,
                // which always sets them together; bool.Parse and float.Parse throw if the stored
                // text is not a valid value.
                _soundSource.mute = bool.Parse(jd.TryGetString("mute"));
                _musicSource.mute = bool.Parse(jd.TryGetString("mute"));
                _musicSource.volume = float.Parse(jd.TryGetString("muisc"));
                _soundSource.volume = float.Parse(jd.TryGetString("sound"));
            }
        }
    }

    // 背景音乐音量
    public float MusicValue
    {
        get
        {
            // Reads through _instance, which is this same object when the manager was created by
            // Instance.
            return _instance._musicSource.volume;
        }
        set
        {
            // Setting the music volume also copies the value to the effect volume, then SaveSet
            // persists mute and both volumes.
            SoundValue = value;
            _instance._musicSource.volume = value;
            SaveSet();
        }
    }

    // 音效音量
    public float SoundValue
    {
        get
        {
            return _instance._soundSource.volume;
        }
        set
        {
            // Nothing is saved here, so a value set only through this setter is lost on restart
            // unless a later SaveSet runs.
            _instance._soundSource.volume = value;
        }
    }

    //背景音乐是否静音
    public bool MusicMute
    {
        get
        {
            return _musicSource.mute;
        }
    }

    /// <summary>
    /// Clearing the static reference makes the next Instance access build a fresh manager instead
    /// of returning a destroyed one.
    /// </summary>
    public void OnDestroy()
    {
        _instance = null;
    }

    /*---------------------以下为AudioManager类内部实现部分----------------------*/
    // 初始化
    private void Init()
    {
        // Init reads _instance's AudioSource, so _instance must be assigned before it runs.
        // LoadSet comes last because it needs both sources.
        GameObject goMusic = new GameObject("BackgroundMusic");
        // The music source and the temporary-source parent are children, so they are destroyed
        // with the manager.
        goMusic.transform.SetParent(transform);

        tempAudioParent = new GameObject("AudioParent").transform;
        tempAudioParent.SetParent(transform);


        _musicSource = goMusic.AddComponent<AudioSource>();
        _musicSource.playOnAwake = false;

        _soundSource = _instance.GetComponent<AudioSource>();
        _soundSource.playOnAwake = false;
        LoadSet();
    }

    /// <summary>
    /// Each call adds a new child under AudioParent, named after the type, with its own AudioSource
    /// that starts silent.
    /// </summary>
    private AudioSource CreateSoundSource(AudioSoundType soundType)
    {
        GameObject goSound = new GameObject(soundType.ToString());
        goSound.transform.SetParent(tempAudioParent);
        AudioSource au = goSound.AddComponent<AudioSource>();
        au.playOnAwake = false;
        return au;
    }

    /// <summary>
    /// Reflects only the shared effect source; temporary sources under AudioParent are not checked.
    /// </summary>
    public bool IsSoundPlaying
    {
        get
        {
            return _soundSource.isPlaying;
        }
    }

    #region 获取音源AudioSource  
    /// <summary>  
    /// 播放一个临时音效  
    /// </summary>  
    /// <param name="soundType"></param>  
    /// <param name="volume"></param>  
    /// <param name="isLoop"></param>  
    /// <param name="pause"></param>  
    /// <returns></returns>  
    public AudioSource PlayTempSound(AudioSoundType soundType, float volume = 0, bool isLoop = false, bool pause = false)
    {
        AudioSource tempSource;
        // Transform.Find looks only at direct children by name; a child is reused only while its
        // clip is cached, so after ClearAllTempAudio drops the key a new child is created.
        if (sound_clipDict.ContainsKey(soundType) && tempAudioParent.Find(soundType.ToString()) != null)
        {
            tempSource = tempAudioParent.Find(soundType.ToString()).GetComponent<AudioSource>();
        }
        else
        {
            tempSource = CreateSoundSource(soundType);
        }
        tempSource.clip = GetAudioSoundByType(soundType);
        tempSource.loop = isLoop;
        // A volume of 0 means follow the shared effect volume: the default call plays at
        // SoundValue, while passing 0.3 plays at 0.3; mute is copied from the shared source.
        tempSource.volume = (volume == 0 ? _soundSource.volume : volume);
        tempSource.mute = _soundSource.mute;
        // Looping sounds set clip and use Play so loop takes effect; one-shots use PlayOneShot,
        // which can overlap earlier one-shots on the same source.
        if (isLoop)
        {
            tempSource.Play();
        }
        else
        {
            tempSource.PlayOneShot(GetAudioSoundByType(soundType));
        }
        return tempSource;
    }

    /// <summary>
    /// Uses the single shared effect source, so a looping call replaces whatever clip it was
    /// looping.
    /// </summary>
    public AudioSource PlaySound(AudioSoundType soundType, bool isLoop = false)
    {
        _soundSource.clip = GetAudioSoundByType(soundType);
        _soundSource.loop = isLoop;
        if (isLoop)
        {
            _soundSource.Play();
        }
        else
        {
            _soundSource.PlayOneShot(GetAudioSoundByType(soundType));
        }
        return _soundSource;
    }

    public void StopSound()
    {
        _soundSource.Stop();
    }

    /// <summary>
    /// Finds the child by the type's name, so it works only after PlayTempSound has created that
    /// child.
    /// </summary>
    public void StopSound(AudioSoundType soundType)
    {
        tempAudioParent.Find(soundType.ToString()).GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Music clips come from their own cache and always loop.
    /// </summary>
    public void PlayMusic(AudioSoundType musicType)
    {
        _musicSource.clip = GetAudioByType(musicType);
        _musicSource.loop = true;
        _musicSource.Play();
    }
    public void StopMusic()
    {
        _musicSource.Stop();
    }
    public void PauseMusic()
    {
        _musicSource.Pause();
    }
    public void ResumeMusic()
    {
        _musicSource.UnPause();
    }
    /// <summary>
    /// Pauses only the music and shared effect source; temporary sources under AudioParent keep
    /// playing.
    /// </summary>
    public void PauseAllSound()
    {
        _musicSource.Pause();
        _soundSource.Pause();
    }
    public void ResumeAllSound()
    {
        _musicSource.UnPause();
        _soundSource.UnPause();
    }
    /// <summary>
    /// Likewise leaves temporary sources under AudioParent untouched.
    /// </summary>
    public void StopAllSound()
    {
        _musicSource.Stop();
        _soundSource.Stop();
    }

    /// <summary>
    /// Both sources always get the same flag, which is then persisted with the volumes.
    /// </summary>
    public void MuteAllSound(bool isMute)
    {
        _musicSource.mute = isMute;
        _soundSource.mute = isMute;
        SaveSet();
    }
    /// <summary>  
    /// 清除缓存的所有临时语音源,慎用。记得播放完后手动调用，否则缓存只增不减  
    /// </summary>  
    public void ClearAllTempAudio()
    {
        // Keys are collected first because removing from sound_clipDict while enumerating its Keys
        // would throw.
        List<AudioSoundType> removeList = new List<AudioSoundType>();
        // For each cached effect type, the first child with that name is destroyed and the type
        // leaves the cache, so its clip reloads on next use; children whose type is not cached
        // stay.
        foreach (AudioSoundType key in sound_clipDict.Keys)
        {
            foreach (Transform item in tempAudioParent)
            {
                if (item.name == key.ToString())
                {
                    removeList.Add(key);
                    Destroy(item.gameObject);
                    break;
                }
            }
        }
        foreach (AudioSoundType item in removeList)
        {
            sound_clipDict.Remove(item);
        }
    }
    #endregion
    // 获取对应的背景音乐剪辑
    private AudioClip GetAudioByType(AudioSoundType musicType)
    {
        // Loads on first request and caches whatever GetAudio returns; Add cannot meet a duplicate
        // key because the key was just checked absent.
        AudioClip ac = null;
        if (music_clipDict.ContainsKey(musicType))
        {
            ac = music_clipDict[musicType];
        }
        else
        {
            ac = ResourcesManager.Instance.GetAudio(musicType.ToString());
            music_clipDict.Add(musicType, ac);
        }
        return ac;
    }
    // 获取对应的音效剪辑
    private AudioClip GetAudioSoundByType(AudioSoundType soundType)
    {
        // Same lookup as GetAudioByType, but with the effect cache that ClearAllTempAudio can
        // empty.
        AudioClip ac = null;
        if (sound_clipDict.ContainsKey(soundType))
        {
            ac = sound_clipDict[soundType];
        }
        else
        {
            ac = ResourcesManager.Instance.GetAudio(soundType.ToString());
            sound_clipDict.Add(soundType, ac);
        }
        return ac;
    }
}
