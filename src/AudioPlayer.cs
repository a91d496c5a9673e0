/*
 * Plays looping background music and one-shot sounds through two AudioSources on one object kept
 * across level loads, and keeps two mute flags in PlayerPrefs as "True"/"False" strings. The
 * static constructor loads the flags before the class is first used; each play or stop first
 * creates the sources when the object does not exist, and each play is skipped while its flag is
 * set. Callers change the public flags directly, and the flags reach PlayerPrefs only when
 * UpdateSaveData is called.
 */
using System;
using UnityEngine;

/// <summary>
/// BGMとSEを再生するクラス
/// </summary>
public class AudioPlayer
{
    /// <summary>
    /// BGMをミュートするかどうかのPlayerPrefsキー
    /// </summary>
    private const string PLAYER_PREFS_IS_MUTE_BGM = "PlayerPrefsIsMuteBGM";
    /// <summary>
    /// SEをミュートするかどうかのPlayerPrefsキー
    /// </summary>
    private const string PLAYER_PREFS_IS_MUTE_SE = "PlayerPrefsIsMuteSE";

    /// <summary>BGMをミュートするかどうか</summary>
    public static bool isMuteBGM;
    /// <summary>SEをミュートするかどうか</summary>
    public static bool isMuteSE;

    /// <summary>BGM用のAudioSource</summary>
    private static AudioSource bgmSource;
    /// <summary>SE用のAudioSource</summary>
    private static AudioSource seSource;

    /// <summary>
    /// 初めて使われたときにセーブデータをロードします
    /// </summary>
    static AudioPlayer()
    {
        LoadSaveData();
    }

    /// <summary>
    /// データのロードを行います
    /// </summary>
    private static void LoadSaveData()
    {
        if (PlayerPrefs.HasKey(PLAYER_PREFS_IS_MUTE_BGM))
        {
            // Convert.ToBoolean accepts "True" or "False" in any case and throws FormatException
            // for other text.
            isMuteBGM = Convert.ToBoolean(PlayerPrefs.GetString(PLAYER_PREFS_IS_MUTE_BGM));
        }

        if (PlayerPrefs.HasKey(PLAYER_PREFS_IS_MUTE_SE))
        {
            isMuteSE = Convert.ToBoolean(PlayerPrefs.GetString(PLAYER_PREFS_IS_MUTE_SE));
        }
    }

    /// <summary>
    /// AudioSourceを用意します。シーンを切り替えても残ります
    /// </summary>
    private static void PrepareAudioSources()
    {
        // Only bgmSource is checked: both sources are created together on the same object.
        if (!bgmSource)
        {
            GameObject audioObject = new GameObject("AudioPlayer");
            UnityEngine.Object.DontDestroyOnLoad(audioObject);
            bgmSource = audioObject.AddComponent<AudioSource>();
            seSource = audioObject.AddComponent<AudioSource>();
        }
    }

    /// <summary>
    /// BGMをループ再生します。ミュート中は再生しません
    /// </summary>
    public static void PlayBgm(string path)
    {
        PrepareAudioSources();
        if (!isMuteBGM)
        {
            // The clip is loaded on every call; a muted call leaves the source as it was, so music
            // already playing keeps playing.
            bgmSource.clip = Resources.Load<AudioClip>(path);
            bgmSource.loop = true;
            bgmSource.Play();
        }
    }

    /// <summary>
    /// BGMを停止します
    /// </summary>
    public static void StopBgm()
    {
        PrepareAudioSources();
        // Stops whether or not music is muted.
        bgmSource.Stop();
    }

    /// <summary>
    /// SEを一度だけ再生します。ミュート中は再生しません
    /// </summary>
    public static void PlaySe(string path)
    {
        PrepareAudioSources();
        if (!isMuteSE)
        {
            seSource.PlayOneShot(Resources.Load<AudioClip>(path));
        }
    }

    /// <summary>
    /// セーブデータを更新します
    /// </summary>
    public static void UpdateSaveData()
    {
        // Convert.ToString writes "True" or "False", the form LoadSaveData reads back.
        PlayerPrefs.SetString(PLAYER_PREFS_IS_MUTE_BGM, Convert.ToString(isMuteBGM));
        PlayerPrefs.SetString(PLAYER_PREFS_IS_MUTE_SE, Convert.ToString(isMuteSE));
    }
}
