/*
 * Unlocks area and stage buttons on the selection screen from the progress held in the shared
 * DataManager instance. Start groups the five per-area stage arrays into stageButtons, then
 * setButtonInteractable enables areas up to clearedAreaId, all stages of earlier areas, the next
 * area once stage 10 is cleared, and stages of the current area. When isOpenNextArea is set, the
 * next area opens after a delay, and the flag is then cleared and saved.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AreaSelectComponentManager : MonoBehaviour
{

    private DataManager dataManager;
    private Animator anim;

    public Button[] areaButtons;
    public Button[] stage1Buttons;
    public Button[] stage2Buttons;
    public Button[] stage3Buttons;
    public Button[] stage4Buttons;
    public Button[] stage5Buttons;
    /// <summary>
    /// Indexed by area number minus one and filled in Start, so it holds no arrays before Start
    /// runs.
    /// </summary>
    private Button[][] stageButtons = new Button[5][];

    // Use this for initialization
    void Start()
    {
        // Roundベースで使っていくクラス
        dataManager = DataManager.Instance;

        stageButtons[0] = stage1Buttons;
        stageButtons[1] = stage2Buttons;
        stageButtons[2] = stage3Buttons;
        stageButtons[3] = stage4Buttons;
        stageButtons[4] = stage5Buttons;

        print(dataManager.clearedAreaId);
        print(dataManager.clearedStageId);

        this.setButtonInteractable();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("up"))
        {
        }
    }

    private void setButtonInteractable()
    {
        // Area ids start at 1, so area i maps to index i - 1; with clearedAreaId 0 the loop does
        // nothing.
        for (int i = 1; i <= dataManager.clearedAreaId; i++)
        {
            areaButtons[i - 1].interactable = true;
            if (areaButtons[i - 1].transform.FindChild("lock_crash_image"))
            {
                areaButtons[i - 1].transform.FindChild("lock_crash_image").gameObject.SetActive(false);
            }
            // The area in progress is left to the last loop, so only earlier areas get every stage
            // button enabled.
            if (i != dataManager.clearedAreaId)
            {
                foreach (Button btn in stageButtons[i - 1])
                {
                    btn.interactable = true;
                }
            }
        }
        // 次のエリアを攻略したらひとつ先のエリアをアンロックする
        if (dataManager.clearedStageId == 10 && dataManager.clearedAreaId != 5)
        {
            if (dataManager.isOpenNextArea)
            {
                StartCoroutine(OpenAreaWithDelay());
            }
            else
            {
                // The 1-based clearedAreaId used as an index points at the following area, e.g.
                // clearedAreaId 2 opens areaButtons[2], the third area.
                areaButtons[dataManager.clearedAreaId].interactable = true;
                areaButtons[dataManager.clearedAreaId].transform.FindChild("lock_crash_image").gameObject.SetActive(false);
            }
        }

        // Index i is the stage after cleared stage i, so clearedStageId 3 enables indexes 1 to 3;
        // the break keeps index 10 out of reach.
        for (int i = 1; i <= dataManager.clearedStageId; i++)
        {
            if (i == 10)
            {
                break;
            }
            stageButtons[dataManager.clearedAreaId - 1][i].interactable = true;
        }
    }


    private IEnumerator OpenAreaWithDelay()
    {
        yield return new WaitForSeconds(1.5f);
        areaButtons[dataManager.clearedAreaId].interactable = true;
        areaButtons[dataManager.clearedAreaId].transform.FindChild("lock_crash_image").gameObject.SetActive(false);
        // Clearing and saving the flag makes the next Start take the immediate branch instead of
        // the delay.
        dataManager.isOpenNextArea = false;
        dataManager.UpdateSaveData();
    }
}
