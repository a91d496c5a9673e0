/*
 * Moves marker objects and the camera for stage selection. Each OnBtnClickN finds a button named
 * stage_buttonN_ plus the given id and moves the Nth marker to its world position. GameObject.Find
 * only sees active objects, so the named button must be present and active. The camera methods
 * start a two-second iTween move of this object to a fixed position per stage, and
 * ButtonCameraReturn moves it back to the origin.
 */
using UnityEngine;

public class camera_script : MonoBehaviour
{
    public GameObject ryuseinomi;
    public GameObject ryuseinomi2;
    public GameObject ryuseinomi3;
    public GameObject ryuseinomi4;
    public GameObject ryuseinomi5;
    public RectTransform myRectTransform;
    private Vector3 resultVec;

    public void OnBtnClick(int btnId)
    {
        // For example, btnId 3 looks up stage_button1_3; if nothing matches, Find returns null and
        // the next line throws.
        GameObject stageObject = GameObject.Find("stage_button1_" + btnId);
        Vector3 stageVec = stageObject.gameObject.transform.position;
        ryuseinomi.transform.position = stageVec;
    }

    public void OnBtnClick2(int btnId2)
    {
        GameObject stageObject = GameObject.Find("stage_button2_" + btnId2);
        Vector3 stageVec = stageObject.gameObject.transform.position;
        ryuseinomi2.transform.position = stageVec;
    }

    public void OnBtnClick3(int btnId3)
    {
        GameObject stageObject = GameObject.Find("stage_button3_" + btnId3);
        Vector3 stageVec = stageObject.gameObject.transform.position;
        ryuseinomi3.transform.position = stageVec;
    }

    public void OnBtnClick4(int btnId4)
    {
        GameObject stageObject = GameObject.Find("stage_button4_" + btnId4);
        Vector3 stageVec = stageObject.gameObject.transform.position;
        ryuseinomi4.transform.position = stageVec;
    }

    public void OnBtnClick5(int btnId5)
    {
        GameObject stageObject = GameObject.Find("stage_button5_" + btnId5);
        Vector3 stageVec = stageObject.gameObject.transform.position;
        ryuseinomi5.transform.position = stageVec;
    }

    public void ButtonCamera()
    {
        // Each call starts a new tween toward absolute world coordinates, regardless of where the
        // camera is now.
        iTween.MoveTo(gameObject, new Vector3(-9f, -22.8f, 67f), 2f);
    }

    public void Stage2Camera()
    {
        iTween.MoveTo(gameObject, new Vector3(28.81f, 10.3f, 62.3f), 2f);
    }

    public void Stage3Camera()
    {
        iTween.MoveTo(gameObject, new Vector3(-5.4f, 48.9f, 61.1f), 2f);
    }

    public void Stage4Camera()
    {
        iTween.MoveTo(gameObject, new Vector3(25.8f, 90.7f, 57.6f), 2f);
    }

    public void Stage5Camera()
    {
        iTween.MoveTo(gameObject, new Vector3(-3.4f, 107.1f, 62.6f), 2f);
    }

    public void ButtonCameraReturn()
    {
        iTween.MoveTo(gameObject, new Vector3(0f, 0f, 0f), 2f);
    }
}
