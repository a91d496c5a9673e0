/*
 * Plays the lock-breaking sound and animation when the shared DataManager flags that a new area is
 * opening. Start caches the DataManager and the Animator and then calls AreaUnlocking once. For
 * clearedAreaId 1 to 4 it sets the matching trigger and plays the state of the same name; for any
 * other id nothing happens.
 */
using UnityEngine;
using UnityEngine.UI;

public class lock_crash_script : MonoBehaviour
{

    private DataManager dataManager;
    private Animator anim;


    // Use this for initialization
    void Start()
    {
        // Roundベースで使っていくクラス
        dataManager = DataManager.Instance;
        anim = GetComponent<Animator>();

        AreaUnlocking();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("up"))
        {
        }
    }

    private void AreaUnlocking()
    {
        // The flag is only read here; AreaSelectComponentManager clears it after its delayed
        // unlock.
        if (dataManager.isOpenNextArea)
        {
            // Id 1 uses lock_anime with no number, while ids 2 to 4 use a suffix one higher than
            // the id.
            if (dataManager.clearedAreaId == 1)
            {
                AudioPlayer.PlaySe("Audios/SE/releaseLock_2");
                anim.SetTrigger("lock_anime");
                anim.Play("lock_anime");
            }
            else if (dataManager.clearedAreaId == 2)
            {
                AudioPlayer.PlaySe("Audios/SE/releaseLock_2");
                anim.SetTrigger("lock_anime_3");
                anim.Play("lock_anime_3");
            }
            else if (dataManager.clearedAreaId == 3)
            {
                AudioPlayer.PlaySe("Audios/SE/releaseLock_2");
                anim.SetTrigger("lock_anime_4");
                anim.Play("lock_anime_4");
            }
            else if (dataManager.clearedAreaId == 4)
            {
                AudioPlayer.PlaySe("Audios/SE/releaseLock_2");
                anim.SetTrigger("lock_anime_5");
                anim.Play("lock_anime_5");
                print("open next area!!");
            }

        }
    }
}
