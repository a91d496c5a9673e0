/*
 * Drives the area selection menu. Start sets the BGM and SE on/off icons from the AudioPlayer mute
 * flags and starts the default BGM. Each AreaNButton opens that area's scroll view, hides the
 * connecting line and some area buttons, shows the return button, turns scrolling off and moves
 * Contents to a fixed position; ReturnButton reverses these steps. The mute toggles change the
 * AudioPlayer flags, save them and swap the matching icon pair, while the menu buttons show or
 * hide two panels with a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class area1_script : MonoBehaviour
{

    public GameObject ScrollViewArea1;
    public GameObject ScrollViewArea2;
    public GameObject ScrollViewArea3;
    public GameObject ScrollViewArea4;
    public GameObject ScrollViewArea5;
    public GameObject line;
    public GameObject menu;
    public GameObject menu2;
    public GameObject return_button;
    public GameObject bgm_on;
    public GameObject bgm_off;
    public GameObject se_on;
    public GameObject se_off;

    public GameObject area_1_button;
    public GameObject area_2_button;
    public GameObject area_3_button;
    public GameObject area_4_button;
    public GameObject area_5_button;

    public GameObject ScrollRect;
    public GameObject Contents;

    // Use this for initialization
    void Start()
    {
        // Each on/off pair keeps exactly one object active, so the icon shown matches the saved
        // mute state.
        if (AudioPlayer.isMuteBGM)
        {
            bgm_off.SetActive(true);
            bgm_on.SetActive(false);
        }
        else
        {
            bgm_off.SetActive(false);
            bgm_on.SetActive(true);
        }

        if (AudioPlayer.isMuteSE)
        {
            se_off.SetActive(true);
            se_on.SetActive(false);
        }
        else
        {
            se_off.SetActive(false);
            se_on.SetActive(true);
        }
        AudioPlayer.PlayBgm("Audios/BGM/Default");
    }

    public void Area1Button()
    {
        AudioPlayer.PlaySe("Audios/SE/onClickStart_2");
        ScrollViewArea1.SetActive(true);
        line.SetActive(false);
        // Area 1 hides the area 2 and 3 buttons; each area hides a different set, and ReturnButton
        // shows areas 2 to 5 again all at once.
        area_2_button.SetActive(false);
        area_3_button.SetActive(false);
        return_button.SetActive(true);
        // With scrolling off, the Contents position set next holds until ReturnButton turns
        // scrolling back on.
        ScrollRect.GetComponent<ScrollRect>().enabled = false;
        // This sets a world position, and every area button uses the same value.
        Contents.transform.position = new Vector3(0f, 23.6f, 100f);
    }

    public void Area2Button()
    {
        AudioPlayer.PlaySe("Audios/SE/onClickStart_2");
        ScrollViewArea2.SetActive(true);
        line.SetActive(false);
        return_button.SetActive(true);
        ScrollRect.GetComponent<ScrollRect>().enabled = false;
        Contents.transform.position = new Vector3(0f, 23.6f, 100f);
    }

    public void Area3Button()
    {
        AudioPlayer.PlaySe("Audios/SE/onClickStart_2");
        ScrollViewArea3.SetActive(true);
        line.SetActive(false);
        return_button.SetActive(true);
        area_4_button.SetActive(false);
        area_5_button.SetActive(false);
        ScrollRect.GetComponent<ScrollRect>().enabled = false;
        Contents.transform.position = new Vector3(0f, 23.6f, 100f);
    }

    public void Area4Button()
    {
        AudioPlayer.PlaySe("Audios/SE/onClickStart_2");
        ScrollViewArea4.SetActive(true);
        line.SetActive(false);
        return_button.SetActive(true);
        area_5_button.SetActive(false);
        ScrollRect.GetComponent<ScrollRect>().enabled = false;
        Contents.transform.position = new Vector3(0f, 23.6f, 100f);

    }

    public void Area5Button()
    {
        AudioPlayer.PlaySe("Audios/SE/onClickStart_2");
        ScrollViewArea5.SetActive(true);
        area_4_button.SetActive(false);
        line.SetActive(false);
        return_button.SetActive(true);
        ScrollRect.GetComponent<ScrollRect>().enabled = false;
        Contents.transform.position = new Vector3(0f, 23.6f, 100f);
    }

    // BGMボリューム
    // ON
    // OFF
    public void BgmOn()
    {
        // The flag is cleared before saving and before PlayBgm, so both the saved state and the
        // playback call see BGM as on.
        AudioPlayer.isMuteBGM = false;
        AudioPlayer.UpdateSaveData();
        AudioPlayer.PlayBgm("Audios/BGM/Default");
        bgm_off.SetActive(false);
        bgm_on.SetActive(true);
    }

    public void BgmOff()
    {
        // BGM is stopped first, then the mute flag is set and saved so the next Start shows the
        // off icon.
        AudioPlayer.StopBgm();
        AudioPlayer.isMuteBGM = true;
        AudioPlayer.UpdateSaveData();
        bgm_off.SetActive(true);
        bgm_on.SetActive(false);
    }

    // SE
    // ON
    // OFF
    public void SeOn()
    {
        AudioPlayer.isMuteSE = false;
        AudioPlayer.UpdateSaveData();
        // The click sound plays only after unmuting, so turning SE on gives audible feedback;
        // SeOff plays no sound.
        AudioPlayer.PlaySe("Audios/SE/onClickBtn");
        se_off.SetActive(false);
        se_on.SetActive(true);
    }

    public void SeOff()
    {
        AudioPlayer.isMuteSE = true;
        AudioPlayer.UpdateSaveData();
        se_off.SetActive(true);
        se_on.SetActive(false);
    }

    public void MenuButton()
    {
        // menu and menu2 are separate panels; opening one leaves the other as it was.
        menu.SetActive(true);
        AudioPlayer.PlaySe("Audios/SE/onClickBtn");
    }

    public void MenuCloseButton()
    {
        menu.SetActive(false);
        AudioPlayer.PlaySe("Audios/SE/onClickClose");
    }

    public void Menu2Button()
    {
        menu2.SetActive(true);
        AudioPlayer.PlaySe("Audios/SE/onClickBtn");
    }

    public void Menu2CloseButton()
    {
        menu2.SetActive(false);
        AudioPlayer.PlaySe("Audios/SE/onClickClose");
    }
    public void ReturnButton()
    {
        AudioPlayer.PlaySe("Audios/SE/onClickClose");
        // All five scroll views are hidden, not just the open one, so this works whichever area
        // was chosen.
        ScrollViewArea1.SetActive(false);
        ScrollViewArea2.SetActive(false);
        ScrollViewArea3.SetActive(false);
        ScrollViewArea4.SetActive(false);
        ScrollViewArea5.SetActive(false);
        return_button.SetActive(false);
        area_2_button.SetActive(true);
        area_3_button.SetActive(true);
        area_4_button.SetActive(true);
        area_5_button.SetActive(true);
        line.SetActive(true);
        // Contents is not moved back here; it stays where the area button put it until the user
        // scrolls.
        ScrollRect.GetComponent<ScrollRect>().enabled = true;
    }

    public void ReturnTitleScene()
    {
        // Acts only when the loaded scene is named AreaSelect; in any other scene the call does
        // nothing.
        if (Application.loadedLevelName == "AreaSelect")
        {
            AudioPlayer.PlaySe("Audios/SE/onClickBtn");
            Application.LoadLevel("Title");
        }
    }
}
