using UnityEngine;
using UnityEngine.UI;

public class AreaButtonManager : MonoBehaviour
{

    public int areaId;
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
    /// Called from the area button. dataManager is only set once Start has run.
    /// </summary>
    public void SetAreaIdToDataManager()
    {

        dataManager.areaId = areaId;
    }
}
