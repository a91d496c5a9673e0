// The host's part: Unity would load the AreaSelect scene from a scene file, which is not in the project,
// so it is built here out of the real scripts, with the names and wiring that the code uses. It also runs
// the frames and delivers the taps, as Unity's event system would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AreaSelectScene
{
    public const float FrameTime = 1f / 30f;

    /// <summary>Every object built, hidden ones too, by name.</summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    /// <summary>Loads the AreaSelect level, builds its scene and runs one frame, so Awake and Start run.</summary>
    public static AreaSelectScene Start()
    {
        Application.LoadLevel("AreaSelect");
        AreaSelectScene scene = new AreaSelectScene();
        PlayerLoop.Frame(FrameTime);
        return scene;
    }

    private AreaSelectScene()
    {
        GameObject canvas = Make("Canvas", null);
        area1_script screen = canvas.AddComponent<area1_script>();
        AreaSelectComponentManager manager = canvas.AddComponent<AreaSelectComponentManager>();
        camera_script cam = Make("camera", null).AddComponent<camera_script>();
        foreach (string name in new[] { "ScrollRect", "Contents", "line", "menu", "menu2", "return_button", "bgm_on", "bgm_off",
            "se_on", "se_off", "menu_button", "menu2_button", "ryuseinomi", "ryuseinomi2", "ryuseinomi3", "ryuseinomi4", "ryuseinomi5" })
        {
            Make(name, canvas);
        }
        objects["ScrollRect"].AddComponent<ScrollRect>();
        Array.ForEach(new[] { "menu", "menu2", "return_button" }, name => objects[name].SetActive(false));
        Make("menu_close_button", objects["menu"]);
        Make("title_button", objects["menu"]);
        Make("menu2_close_button", objects["menu2"]);
        Listen("return_button", screen.ReturnButton, cam.ButtonCameraReturn);
        Listen("bgm_on", screen.BgmOff);
        Listen("bgm_off", screen.BgmOn);
        Listen("se_on", screen.SeOff);
        Listen("se_off", screen.SeOn);
        Listen("menu_button", screen.MenuButton);
        Listen("menu_close_button", screen.MenuCloseButton);
        Listen("menu2_button", screen.Menu2Button);
        Listen("menu2_close_button", screen.Menu2CloseButton);
        Listen("title_button", screen.ReturnTitleScene);

        UnityAction[] open = { screen.Area1Button, screen.Area2Button, screen.Area3Button, screen.Area4Button, screen.Area5Button };
        UnityAction[] fly = { cam.ButtonCamera, cam.Stage2Camera, cam.Stage3Camera, cam.Stage4Camera, cam.Stage5Camera };
        Action<int>[] mark = { cam.OnBtnClick, cam.OnBtnClick2, cam.OnBtnClick3, cam.OnBtnClick4, cam.OnBtnClick5 };
        Button[] areaButtons = new Button[5];
        Button[][] stages = new Button[5][];
        for (int area = 1; area <= 5; area++)
        {
            GameObject areaButton = Make("area_" + area + "_button", canvas, 0f, 100f * area);
            ButtonArea.CircleButton circle = areaButton.AddComponent<ButtonArea.CircleButton>();
            areaButtons[area - 1] = circle;
            AreaButtonManager areaManager = areaButton.AddComponent<AreaButtonManager>();
            areaManager.areaId = area;
            circle.interactable = area == 1;
            circle.onClick.AddListener(open[area - 1]);
            circle.onClick.AddListener(areaManager.SetAreaIdToDataManager);
            circle.onClick.AddListener(fly[area - 1]);
            GameObject lockImage = objects[areaButton.name + "/lock_crash_image"] = new GameObject("lock_crash_image");
            lockImage.transform.parent = areaButton.transform;
            lockImage.SetActive(area != 1);

            GameObject view = Make("ScrollViewArea" + area, canvas);
            view.SetActive(false);
            stages[area - 1] = new Button[10];
            for (int stage = 1; stage <= 10; stage++)
            {
                int areaId = area, stageId = stage;
                GameObject stageButton = Make("stage_button" + area + "_" + stage, view, 10f * stage, 100f * area + 10f);
                StageButtonManager stageManager = stageButton.AddComponent<StageButtonManager>();
                stageManager.stageId = stage;
                Button button = stages[area - 1][stage - 1] = stageButton.AddComponent<Button>();
                button.interactable = stage == 1;
                button.onClick.AddListener(() => mark[areaId - 1](stageId));
                button.onClick.AddListener(stageManager.SetStageIdToDataManager);
            }
        }
        Wire(screen);
        Wire(cam);
        manager.areaButtons = areaButtons;
        manager.stage1Buttons = stages[0];
        manager.stage2Buttons = stages[1];
        manager.stage3Buttons = stages[2];
        manager.stage4Buttons = stages[3];
        manager.stage5Buttons = stages[4];

        Make("lock_crash", null).AddComponent<Animator>().gameObject.AddComponent<lock_crash_script>();
        Make("tili", null).AddComponent<Animator>().gameObject.AddComponent<TiliAnimationTest>();
        Make("background_image", null).AddComponent<background_image_motion>();
        Make("PlanetaryALL", null).AddComponent<PlanetaryALL_motion>();
        Make("sun", null).AddComponent<sun_motion>();
        Make("sunlight1", null).AddComponent<sunlight1_motion>();
        Make("cloud1", null, 145f, 20f).AddComponent<cloud1_motion>();
        Make("cloud2", null, 150f, 25f).AddComponent<cloud2_motion>();
        Make("planet", null, 150f, 10f).AddComponent<planet_motion>();
        Make("stars", null).AddComponent<stars_motion>();
        Layer("cloud1", "Cloud", 1);
        Layer("cloud2", "Cloud", 2);
    }

    /// <summary>
    /// A tap: nothing unless the object is active with its parents and its Button interactable, and, for
    /// a button that filters raycasts, the point (its own position when none is given) passes the filter.
    /// Every tap, and one on empty space (name null), presses mouse button 0 and runs one frame. False for
    /// a name that is not in the loaded level.
    /// </summary>
    public bool Click(string name = null, Vector2? point = null)
    {
        GameObject target = null;
        if (name != null && !(objects.TryGetValue(name, out target) && target))
        {
            return false;
        }
        Button button = target ? target.GetComponent<Button>() : null;
        if (button && button.interactable && GameObject.Find(name) == button.gameObject
            && (!(button is ICanvasRaycastFilter filter) || filter.IsRaycastLocationValid(point ?? button.transform.position, null)))
        {
            button.onClick.Invoke();
        }
        Input.PressMouseButton(0);
        PlayerLoop.Frame(FrameTime);
        return true;
    }

    /// <summary>Frames of FrameTime until that much game time has passed.</summary>
    public void Wait(float seconds)
    {
        for (int i = 0; i < Math.Ceiling(seconds / FrameTime - 0.001); i++)
        {
            PlayerLoop.Frame(FrameTime);
        }
    }

    private GameObject Make(string name, GameObject parent, float x = 0f, float y = 0f)
    {
        GameObject g = objects[name] = new GameObject(name);
        g.transform.parent = parent ? parent.transform : null;
        g.transform.position = new Vector3(x, y, 0f);
        return g;
    }

    private void Listen(string name, params UnityAction[] calls)
    {
        Button button = objects[name].AddComponent<Button>();
        Array.ForEach(calls, button.onClick.AddListener);
    }

    /// <summary>Sets each public GameObject field to the object of the same name, as the scene file does.</summary>
    private void Wire(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            field.SetValue(component, objects[field.Name]);
        }
    }

    /// <summary>Renderer and sorting_layer, with its serialized private fields set before Awake.</summary>
    private void Layer(string name, string layerName, int orderInLayer)
    {
        objects[name].AddComponent<Renderer>();
        sorting_layer layer = objects[name].AddComponent<sorting_layer>();
        typeof(sorting_layer).GetField("layerName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(layer, layerName);
        typeof(sorting_layer).GetField("orderInLayer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(layer, orderInLayer);
    }
}
