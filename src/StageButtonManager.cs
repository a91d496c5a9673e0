/*
 * On click, stores this button's stageId in the shared DataManager, plays a click sound and loads
 * the Main scene one second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StageButtonManager : MonoBehaviour
{
    public int stageId;
    private DataManager dataManager;

    // Use this for initialization
    void Start()
    {
        // Roundベースで使っていくクラス
        dataManager = DataManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Start must have run first, since dataManager is assigned there.
    /// </summary>
    public void SetStageIdToDataManager()
    {
        print("push");
        // DataManager経由でstageIdを持っていく
        dataManager.stageId = stageId;
        AudioPlayer.PlaySe("Audios/SE/onClickBtn");
        StartCoroutine(MoveNextSceneWithDelay());
    }


    private IEnumerator MoveNextSceneWithDelay()
    {
        yield return new WaitForSeconds(1f);
        Application.LoadLevel("Main");
    }
}
