/*
 * Keeps the selected area and stage and the player's cleared progress in one shared instance that
 * is created on first use, loading the progress from PlayerPrefs as it is built. Callers change
 * the public fields and then call UpdateSaveData to write the progress back; the selected area and
 * stage IDs are kept in memory only.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DataManager
{
    /// <summary>
    /// クリアしたエリアIDのPlayerPrefsキー
    /// </summary>
    private const string PLAYER_PREFS_CLEARED_AREA_ID = "PlayerPrefsClearedAreaId";
    /// <summary>
    /// クリアしたステージIDのPlayerPrefsキー
    /// </summary>
    private const string PLAYER_PREFS_CLEARED_STAGE_ID = "PlayerPrefsClearedStageId";
    /// <summary>
    /// 次のエリアが開くかどうかのPlayerPrefsキー
    /// </summary>
    private const string PLAYER_PREFS_IS_OPEN_NEXT_AREA = "PlayerPrefsisOpenNextArea";

    /// <summary>
    /// Stays null until Instance is first read.
    /// </summary>
    private static DataManager mInstance;

    /// <summary>選択されているエリアID</summary>
    public int areaId;
    /// <summary>選択されているステージID</summary>
    public int stageId;
    /// <summary>クリアしたエリアID</summary>
    public int clearedAreaId;
    /// <summary>クリアしたステージID</summary>
    public int clearedStageId;
    /// <summary>次のエリアが開くかどうか</summary>
    public bool isOpenNextArea;

    /// <summary>
    /// インスタンスプロパティ.
    /// </summary>
    public static DataManager Instance
    {
        get
        {
            // The first read builds the instance, so the saved data is loaded once per run.
            if (mInstance == null)
            {
                mInstance = new DataManager();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 初期化をします
    /// </summary>
    private DataManager()
    {
        LoadSaveData();
        Debug.Log("Create DataManager Instance.");
    }

    /// <summary>
    /// データのロードを行います
    /// </summary>
    private void LoadSaveData()
    {
        // A missing key leaves the default value: 0 for the IDs and false for the flag.
        if (PlayerPrefs.HasKey(PLAYER_PREFS_CLEARED_AREA_ID))
        {
            clearedAreaId = PlayerPrefs.GetInt(PLAYER_PREFS_CLEARED_AREA_ID);
        }

        if (PlayerPrefs.HasKey(PLAYER_PREFS_CLEARED_STAGE_ID))
        {
            clearedStageId = PlayerPrefs.GetInt(PLAYER_PREFS_CLEARED_STAGE_ID);
        }

        if (PlayerPrefs.HasKey(PLAYER_PREFS_IS_OPEN_NEXT_AREA))
        {
            // The flag is stored as the text Convert.ToString produces, "True" or "False", and
            // parsed back here.
            isOpenNextArea = Convert.ToBoolean(PlayerPrefs.GetString(PLAYER_PREFS_IS_OPEN_NEXT_AREA));
        }
    }

    /// <summary>
    /// セーブデータを更新します
    /// </summary>
    public void UpdateSaveData()
    {
        // Writes to PlayerPrefs without calling PlayerPrefs.Save.
        PlayerPrefs.SetInt(PLAYER_PREFS_CLEARED_AREA_ID, clearedAreaId);
        PlayerPrefs.SetInt(PLAYER_PREFS_CLEARED_STAGE_ID, clearedStageId);
        PlayerPrefs.SetString(PLAYER_PREFS_IS_OPEN_NEXT_AREA, Convert.ToString(isOpenNextArea));
    }
}
