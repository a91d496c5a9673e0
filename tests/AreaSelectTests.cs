/*
 * xUnit tests that drive the AreaSelect scene as separate program runs, each with its own
 * preferences file, and check what the scripts show, save and play. Run writes the file, points
 * PLAYER_PREFS at it, resets DataManager's singleton field and AudioPlayer's flags, sends Console
 * output to a shared writer and starts a new scene; helpers then read objects, buttons and that
 * output. Engine state, the singleton and Console are static, so the assembly attribute turns off
 * parallel tests, and each test calls Run first.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AreaSelectTests : IDisposable
{
    /// <summary>
    /// A new temp folder per test instance, deleted in Dispose.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;
    private string prefs;
    /// <summary>
    /// One writer for the whole test, so Played sees output from every run in it.
    /// </summary>
    private readonly StringWriter output = new StringWriter();
    private AreaSelectScene scene;

    /// <summary>
    /// A new run of the program, as `dotnet run` with PLAYER_PREFS naming a new file that holds saved, or
    /// what the last run saved.
    /// </summary>
    private AreaSelectScene Run(string saved = "")
    {
        string last = prefs;
        // Files are named by how many already exist, "0" then "1", so successive runs in one test
        // never overwrite each other.
        prefs = Path.Combine(folder, Directory.GetFiles(folder).Length.ToString());
        // Spaces in saved become line breaks, so "A=1 B=2" gives two key=value lines; null copies
        // the previous run's file, carrying its saved data into the new run.
        File.WriteAllText(prefs, saved?.Replace(' ', '\n') ?? File.ReadAllText(last));
        // PlayerPrefs rereads its values whenever the variable names a different path, so this
        // switch alone starts it from the new file.
        Environment.SetEnvironmentVariable("PLAYER_PREFS", prefs);
        // Clears DataManager's private static mInstance by reflection, as a new process would
        // start without it.
        typeof(DataManager).GetField("mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        // AudioPlayer's static constructor runs only once per process, so the flags are reset and
        // LoadSaveData is invoked again for this run's file; the reset matters because
        // LoadSaveData leaves a flag unchanged when its key is missing.
        AudioPlayer.isMuteBGM = AudioPlayer.isMuteSE = false;
        typeof(AudioPlayer).GetMethod("LoadSaveData", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        Console.SetOut(output);
        // The scene starts after the redirect, so level and play lines land in output.
        return scene = AreaSelectScene.Start();
    }

    public void Dispose() => Directory.Delete(folder, true);

    private GameObject Get(string name) => scene.objects[name];
    /// <summary>
    /// GameObject.Find returns only objects active with all their parents, so a child of a hidden
    /// object counts as inactive.
    /// </summary>
    private bool Active(string name) => Get(name) == GameObject.Find(name);
    /// <summary>
    /// Stage 0 means the area button itself.
    /// </summary>
    private bool Open(int area, int stage = 0) => Get(stage == 0 ? "area_" + area + "_button" : "stage_button" + area + "_" + stage).GetComponent<Button>().interactable;
    private bool Locked(int area) => Get("area_" + area + "_button/lock_crash_image").activeSelf;
    private Animator Animator(string name) => Get(name).GetComponent<Animator>();
    /// <summary>
    /// GetComponent returns the first AudioSource added, the BGM one.
    /// </summary>
    private AudioSource Bgm => GameObject.Find("AudioPlayer").GetComponent<AudioSource>();
    private bool Played(string clip) => output.ToString().Contains("play " + clip);
    private string Saved => File.ReadAllText(prefs);

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void StartShowsTheSavedMuteFlagsAndPlaysMusicUnlessMuted(bool muted)
    {
        // With muted true this saves music muted and sounds on, and the opposite with false, so
        // each flag is checked both ways.
        Run("PlayerPrefsIsMuteBGM=" + muted + " PlayerPrefsIsMuteSE=" + !muted);
        Assert.Equal(muted, Active("bgm_off"));
        Assert.Equal(!muted, Active("bgm_on"));
        Assert.Equal(muted, Active("se_on"));
        Assert.Equal(!muted, Active("se_off"));
        Assert.Equal(!muted, Played("Audios/BGM/Default"));
    }

    [Fact]
    public void OpeningAnAreaShowsItsStagesAndHidesWhatItCovers()
    {
        // Cleared area 3 makes area_3_button interactable so the tap reaches it.
        Run("PlayerPrefsClearedAreaId=3");
        scene.Click("area_3_button");
        Assert.True(Active("ScrollViewArea3"));
        Assert.False(Active("line") || Active("area_4_button") || Active("area_5_button"));
        Assert.True(Active("return_button") && Active("area_2_button"));
        Assert.False(Get("ScrollRect").GetComponent<ScrollRect>().enabled);
        Assert.Equal("(0.00, 23.60, 100.00)", Get("Contents").transform.position.ToString());
    }

    [Fact]
    public void LockedOrHiddenButtonsTakeNoTap()
    {
        Run();
        // With no saved progress area_2_button is not interactable, and menu_close_button sits
        // under the hidden menu, so neither tap invokes anything.
        scene.Click("area_2_button");
        scene.Click("menu_close_button");
        Assert.False(Active("ScrollViewArea2"));
        Assert.False(Played("Audios/SE/onClickClose"));
    }

    [Fact]
    public void ReturningHidesEveryStageViewAndShowsTheMap()
    {
        Run("PlayerPrefsClearedAreaId=5");
        scene.Click("area_5_button");
        scene.Click("return_button");
        Assert.DoesNotContain(Enumerable.Range(1, 5), a => Active("ScrollViewArea" + a) || !Active("area_" + a + "_button"));
        Assert.True(Active("line") && !Active("return_button"));
        Assert.True(Get("ScrollRect").GetComponent<ScrollRect>().enabled);
    }

    [Fact]
    public void MusicTurnsOffAndOnAndTheFlagIsSaved()
    {
        Run();
        // bgm_on is the button shown while music plays; tapping it mutes.
        scene.Click("bgm_on");
        Assert.False(Bgm.isPlaying);
        Assert.True(Active("bgm_off") && !Active("bgm_on"));
        Assert.Contains("PlayerPrefsIsMuteBGM=True", Saved);
        scene.Click("bgm_off");
        Assert.True(Bgm.isPlaying);
        Assert.True(Active("bgm_on") && !Active("bgm_off"));
        Assert.Contains("PlayerPrefsIsMuteBGM=False", Saved);
    }

    [Fact]
    public void SoundsTurnOffAndOnAndTheFlagIsSaved()
    {
        Run();
        scene.Click("se_on");
        scene.Click("menu_button");
        Assert.False(Played("Audios/SE/onClickBtn"));
        Assert.True(Active("se_off") && !Active("se_on"));
        Assert.Contains("PlayerPrefsIsMuteSE=True", Saved);
        // The menu tap under mute played no click sound; after unmuting, the test expects
        // onClickBtn to appear.
        scene.Click("se_off");
        Assert.True(Played("Audios/SE/onClickBtn"));
        Assert.True(Active("se_on") && !Active("se_off"));
        Assert.Contains("PlayerPrefsIsMuteSE=False", Saved);
    }

    [Fact]
    public void MenusOpenAndClose()
    {
        Run();
        scene.Click("menu_button");
        Assert.True(Active("menu"));
        scene.Click("menu_close_button");
        Assert.False(Active("menu"));
        scene.Click("menu2_button");
        Assert.True(Active("menu2"));
        scene.Click("menu2_close_button");
        Assert.False(Active("menu2"));
    }

    [Fact]
    public void TitleIsReachedOnlyFromTheAreaSelectLevel()
    {
        Run();
        area1_script screen = Get("Canvas").GetComponent<area1_script>();
        scene.Click("menu_button");
        scene.Click("title_button");
        Assert.Equal("Title", Application.loadedLevelName);
        // After Main is loaded the Canvas is destroyed, so ReturnTitleScene is called directly and
        // must leave the level as Main.
        Application.LoadLevel("Main");
        screen.ReturnTitleScene();
        Assert.Equal("Main", Application.loadedLevelName);
    }

    [Fact]
    public void SavedProgressOpensEarlierAreasTheirStagesAndTheNextStage()
    {
        // Cleared area 2 stage 3: areas 1 and 2 open, all of area 1's stages open, and area 2's
        // stages 1 to 4, the cleared three plus the next.
        Run("PlayerPrefsClearedAreaId=2 PlayerPrefsClearedStageId=3");
        Assert.True(Open(1) && Open(2) && !Open(3));
        Assert.True(!Locked(2) && Locked(3));
        Assert.All(Enumerable.Range(1, 10), s => Assert.True(Open(1, s)));
        Assert.Equal(new[] { true, true, true, true, false }, Enumerable.Range(1, 5).Select(s => Open(2, s)));
    }

    [Fact]
    public void StageTenOpensTheNextAreaAtOnceWithoutTheFlag()
    {
        Run("PlayerPrefsClearedAreaId=2 PlayerPrefsClearedStageId=10");
        Assert.True(Open(3) && !Locked(3) && !Open(4));
        Assert.True(Open(2, 10));
        // Area 5 has no area after it; area 5 and its tenth stage stay open.
        Run("PlayerPrefsClearedAreaId=5 PlayerPrefsClearedStageId=10");
        Assert.True(Open(5) && Open(5, 10));
    }

    [Fact]
    public void StageTenWithTheFlagOpensTheNextAreaAfterTheAnimationAndClearsTheFlag()
    {
        Run("PlayerPrefsClearedAreaId=2 PlayerPrefsClearedStageId=10 PlayerPrefsisOpenNextArea=True");
        // 1.4 s is 42 frames and the area is still locked; 0.2 s more, 6 frames, and it is open.
        scene.Wait(1.4f);
        Assert.True(!Open(3) && Locked(3));
        scene.Wait(0.2f);
        Assert.True(Open(3) && !Locked(3));
        Assert.Contains("PlayerPrefsisOpenNextArea=False", Saved);
    }

    [Theory]
    [InlineData(1, true, "lock_anime")]
    [InlineData(2, true, "lock_anime_3")]
    [InlineData(3, true, "lock_anime_4")]
    [InlineData(4, true, "lock_anime_5")]
    [InlineData(4, false, "")]
    public void LockAnimationPlaysForTheClearedAreaOnlyWithTheFlag(int clearedAreaId, bool flag, string state)
    {
        // Each cleared area has its own lock state; without the flag nothing plays and state stays
        // "".
        Run("PlayerPrefsClearedAreaId=" + clearedAreaId + " PlayerPrefsisOpenNextArea=" + flag);
        Assert.Equal(state, Animator("lock_crash").state);
        Assert.Equal(flag, Animator("lock_crash").triggers.Contains(state));
        Assert.Equal(flag, Played("Audios/SE/releaseLock_2"));
    }

    [Fact]
    public void ChoosingAnAreaSetsItsId()
    {
        Run("PlayerPrefsClearedAreaId=4");
        scene.Click("area_4_button");
        Assert.Equal(4, DataManager.Instance.areaId);
    }

    [Fact]
    public void ChoosingAStageSetsItsIdAndLoadsMainAfterOneSecond()
    {
        Run();
        scene.Click("area_1_button");
        scene.Click("stage_button1_1");
        Assert.Equal(1, DataManager.Instance.stageId);
        Assert.True(Played("Audios/SE/onClickBtn"));
        scene.Wait(0.9f);
        Assert.Equal("AreaSelect", Application.loadedLevelName);
        scene.Wait(0.2f);
        Assert.Equal("Main", Application.loadedLevelName);
    }

    [Fact]
    public void TheMarkerMovesOntoTheTappedStage()
    {
        Run("PlayerPrefsClearedAreaId=3 PlayerPrefsClearedStageId=4");
        scene.Click("area_3_button");
        // Stage 5 of area 3 is open because stage 4 is cleared.
        scene.Click("stage_button3_5");
        Assert.Equal(Get("stage_button3_5").transform.position, Get("ryuseinomi3").transform.position);
    }

    [Fact]
    public void TheCameraFliesToTheAreaInTwoSecondsAndBack()
    {
        Run("PlayerPrefsClearedAreaId=2");
        scene.Click("area_2_button");
        // Halfway the camera is expected short of its target; after 2 s it must be exactly there,
        // since iTween sets the end position once elapsed reaches the time.
        scene.Wait(1f);
        Assert.NotEqual("(28.81, 10.30, 62.30)", Get("camera").transform.position.ToString());
        scene.Wait(1f);
        Assert.Equal(new Vector3(28.81f, 10.3f, 62.3f), Get("camera").transform.position);
        scene.Click("return_button");
        scene.Wait(2f);
        Assert.Equal(new Vector3(0f, 0f, 0f), Get("camera").transform.position);
    }

    [Fact]
    public void ARoundButtonTakesATapOnlyWithinItsRadius()
    {
        Run();
        // The button is at (0, 100): a tap 50 away is expected to be refused and one 49 away
        // accepted.
        scene.Click("area_1_button", new Vector2(50f, 100f));
        Assert.False(Active("ScrollViewArea1"));
        scene.Click("area_1_button", new Vector2(49f, 100f));
        Assert.True(Active("ScrollViewArea1"));
    }

    [Fact]
    public void AClickSetsIsJumpWhichIsClearedInTheStatesFirstSecond()
    {
        Run();
        // With no name nothing is invoked, but mouse button 0 is pressed for one frame.
        scene.Click();
        Assert.True(Animator("tili").bools["isJump"]);
        // FrameTime as the wait runs exactly one frame.
        scene.Wait(AreaSelectScene.FrameTime);
        Assert.False(Animator("tili").bools["isJump"]);
        scene.Wait(1f);
        scene.Click();
        Assert.True(Animator("tili").bools["isJump"]);
    }

    [Fact]
    public void BackgroundTurnsAndTheStarsCircle()
    {
        Run();
        string[] turning = { "PlanetaryALL", "background_image", "sun", "sunlight1" };
        // Angles are zeroed so the change over one second is read directly; 358 and 357 are small
        // negative turns that Rotate wraps into 0 to 360.
        Array.ForEach(turning, n => Get(n).transform.eulerAngles = new Vector3());
        scene.Wait(1f);
        Assert.Equal(new[] { 358f, 357f, 5f, 357f }, turning.Select(n => (float)Math.Round(Get(n).transform.eulerAngles.z, 2)));
        Vector3 stars = Get("stars").transform.position;
        Assert.Equal(Math.Cos(Time.time * 0.5) - 1, stars.x, 3);
        Assert.Equal(Math.Sin(Time.time * 0.5) - 1, stars.y, 3);
    }

    [Fact]
    public void CloudsAndThePlanetDriftAndWrap()
    {
        Run();
        Get("cloud1").transform.position = new Vector3(145f, 0f, 0f);
        scene.Wait(1f);
        // 30 frames move cloud1 by 0.3, to 145.3.
        Assert.Equal(145.3f, Get("cloud1").transform.position.x, 2);
        // Each position is set just short of its wrap point, so the three frames of 0.1 s carry it
        // past.
        Get("cloud1").transform.position = new Vector3(151.09f, 0f, 0f);
        Get("cloud2").transform.position = new Vector3(151.099f, 0f, 0f);
        Get("planet").transform.position = new Vector3(157.19f, 0f, 0f);
        scene.Wait(0.1f);
        Assert.Equal(new[] { 140.3f, 140.5f, 134.8f }, new[] { "cloud1", "cloud2", "planet" }.Select(n => (float)Math.Round(Get(n).transform.position.x, 1)));
    }

    [Fact]
    public void SortingLayerAndOrderReachEveryRenderer()
    {
        Run();
        Renderer first = Get("cloud2").GetComponent<Renderer>();
        Assert.Equal(("Cloud", 2), (first.sortingLayerName, first.sortingOrder));
        // A Renderer added after Awake must also take the layer and order set through the
        // properties.
        Renderer second = Get("cloud2").AddComponent<Renderer>();
        sorting_layer layer = Get("cloud2").GetComponent<sorting_layer>();
        layer.LayerName = "Front";
        layer.OrderInLayer = 7;
        Assert.All(new[] { first, second }, r => Assert.Equal(("Front", 7), (r.sortingLayerName, r.sortingOrder)));
    }

    [Fact]
    public void ProgressAndMuteFlagsComeBackOnTheNextRun()
    {
        Run();
        DataManager.Instance.clearedAreaId = 3;
        DataManager.Instance.clearedStageId = 10;
        // Written to this run's file, which Run(null) copies into the next.
        DataManager.Instance.UpdateSaveData();
        AudioPlayer.isMuteSE = true;
        AudioPlayer.UpdateSaveData();
        Run(null);
        Assert.Equal((3, 10, false), (DataManager.Instance.clearedAreaId, DataManager.Instance.clearedStageId, DataManager.Instance.isOpenNextArea));
        Assert.True(AudioPlayer.isMuteSE && !AudioPlayer.isMuteBGM);
        // Area 4 is expected open because stage 10 of area 3 was saved as cleared.
        Assert.True(Open(4));
    }
}
