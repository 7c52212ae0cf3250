/*
 * Drives the text host the way a player would, through Host.Command, and checks what results: the
 * loaded scene, which objects are on, label text, banners, saved PlayerPrefs, time scale and the
 * lines printed to the console. Engine, PlayerPrefs, AdsManager.Instance and the scripts' static
 * fields are all static, so the constructor resets them before each test. The order matters: the
 * saved file goes before Host.Start, because Engine.Run reads it, and console output is captured
 * before the first frame prints anything.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CoverShooter;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test is a fresh run of the start in MainMenu with nothing saved, driven by its commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The exact time scale expected while the complete, fail or pause panel holds the stage.
    /// Assert.Equal compares it bit for bit.
    /// </summary>
    const float Frozen = 0.0000001f;
    /// <summary>
    /// Interstitials, videos, back-button ads and opened links are only visible here, once
    /// Console.SetOut points at it.
    /// </summary>
    readonly StringWriter printed = new StringWriter();

    public GameTests()
    {
        // Engine.Run inside Host.Start reads PlayerPrefs.txt, so deleting it here starts the run
        // with nothing saved.
        File.Delete("PlayerPrefs.txt");
        // The chained assignment sets all four statics to 0; they outlive a scene load and a new
        // Engine.Run.
        Level.levelCounter = LevelSel1.levelCounter = Scenes.sceneCounter = GamePlay.cash = 0;
        Store.tempHealthAddition1 = 0f;
        // The singleton's banners survive Engine.Run, so the last test's banners would otherwise
        // still show.
        AdsManager.Instance.Banners.Clear();
        Console.SetOut(printed);
        Host.Start();
    }

    /// <summary>
    /// Host.Command answers "&lt;scene&gt; has no button ..." only when nothing matched, so the
    /// test fails at the first command the current scene doesn't understand.
    /// </summary>
    static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Assert.DoesNotContain("has no button", Host.Command(command));
        }
    }

    /// <summary>
    /// Engine.Objects is cleared on each scene load, so this sees only the current scene, and First
    /// throws when no object has that name.
    /// </summary>
    static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);

    /// <summary>
    /// An object under an inactive parent counts as off, as in Engine.Frame.
    /// </summary>
    static bool On(string name) => Obj(name).activeInHierarchy;

    /// <summary>
    /// GetComponent returns null when the object has no Text, and reading text then throws.
    /// </summary>
    static string Label(string name) => Obj(name).GetComponent<Text>().text;

    static CharacterHealth Health => Obj("player").GetComponent<CharacterHealth>();

    /// <summary>
    /// Stages 1 to 12 go through Scene1 and stages 13 to 24 through Scene2; "wait 2" runs 20 frames
    /// of 0.1 s so the stage has loaded. Stage(16) sends Play, Scene2, Next, Level16, Play1, wait
    /// 2.
    /// </summary>
    static void Stage(int stage) => Do("Play", stage <= 12 ? "Scene1" : "Scene2", "Next", "Level" + stage, "Play1", "wait 2");

    [Fact]
    public void MainMenuShowsOnePanelAtATimeAndLeadsToPlayStoreAndExit()
    {
        Assert.True(On("mainPanel"));
        Assert.False(On("exitPanel") || On("settingsPanel"));
        Assert.Equal("small", AdsManager.Instance.Banners["bottom left"]);
        Do("Settings");
        Assert.True(On("settingsPanel") && !On("mainPanel"));
        Do("SettingsClose", "Exit");
        Assert.True(On("exitPanel") && !On("mainPanel") && !On("settingsPanel"));
        Assert.Contains("Interstitial shown: levelcomplete", printed.ToString());
        Do("No");
        Assert.True(On("mainPanel") && !On("exitPanel"));
        Do("Play");
        Assert.Equal("Scenes", Engine.SceneName);
        Do("Back", "Store");
        Assert.Equal("Store", Engine.SceneName);
        Do("Back", "Exit", "Yes");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void MissionGroupLoadsOnlyAPickedGroup()
    {
        // Scene3 then Next is expected to stay in Scenes, and a later Scene3 press does not
        // replace an earlier Scene2 pick.
        Do("Play", "Scene3", "Next");
        Assert.Equal("Scenes", Engine.SceneName);
        Do("Scene1", "Next");
        Assert.Equal("LevelSelection", Engine.SceneName);
        Do("Back", "Scene2", "Scene3", "Next");
        Assert.Equal("LevelSelection1", Engine.SceneName);
    }

    [Fact]
    public void LevelSelectPicksAStageLoadsItAfterTwoSecondsAndHidesSavedLocks()
    {
        // Host.Start has already read the file, so these values live only in memory, where the
        // scenes read them.
        PlayerPrefs.SetInt("l1", 1);
        PlayerPrefs.SetInt("l5", 1);
        Do("Play", "Scene1", "Next");
        Assert.True(On("instructionPanel") && !On("levelpanel"));
        Assert.False(On("level2") || On("level6"));
        Assert.True(On("level3") && On("level12"));
        Do("InstructionBack", "Play1");
        Assert.True(On("levelpanel") && On("levelText") && !On("instructionPanel"));
        Assert.False(On("loadingPanel"));
        // With Play1's own frame, 1.9 s of scaled time have passed here, short of the two seconds
        // in the test name; the next 0.2 s crosses it.
        Do("Level3", "Play1", "wait 1.8");
        Assert.True(On("loadingPanel") && !On("levelText"));
        Assert.Equal(new[] { "bottom left", "bottom right" }, AdsManager.Instance.Banners.Keys);
        Assert.Equal("LevelSelection", Engine.SceneName);
        Do("wait 0.2");
        Assert.Equal("GamePlay", Engine.SceneName);
        Assert.True(On("l3"));
    }

    [Fact]
    public void SecondLevelSelectTakesOnlyStagesThirteenToTwentyFour()
    {
        PlayerPrefs.SetInt("l13", 1);
        // The stage picked on the first select screen is dropped on Back, so Play1 on the second
        // screen, with no pick, must not start loading.
        Do("Play", "Scene1", "Next", "Level5", "Back", "Scene2", "Next", "Play1");
        Assert.False(On("loadingPanel"));
        Assert.False(On("level14"));
        Assert.True(On("level15"));
        Do("Level24", "Play1", "wait 2");
        Assert.Equal("GamePlay", Engine.SceneName);
        Assert.True(On("l24"));
        // Host.enemies[23] is 11, the total for stage 24.
        Assert.Equal("/11", Label("totalEnemyText"));
    }

    [Theory]
    [InlineData(4, "environment1", "environment2", "skybox1", "plane1")]
    [InlineData(16, "environment2", "environment1", "skybox2", "plane2")]
    public void StageSetsItsRootSpawnTotalAndScenery(int stage, string shown, string hidden, string skybox, string ground)
    {
        Stage(stage);
        // Exactly one stage root is on, the one picked.
        Assert.Equal(new[] { "l" + stage }, Enumerable.Range(1, 24).Select(n => "l" + n).Where(On));
        // Stages 4 and 16 both have 3 enemies in Host.enemies, at indices 3 and 15, so one pair of
        // expectations fits both rows.
        Assert.Equal("/3", Label("totalEnemyText"));
        Assert.Equal("3", Label("remainingEnemyText"));
        Assert.Equal("(-3.207, -0.00999999, 0.296)", Obj("player").transform.position.ToString());
        Assert.Equal(58.072f, Obj("player").transform.rotation.eulerAngles.y);
        Assert.True(On(shown) && !On(hidden));
        Assert.Equal(skybox, RenderSettings.skybox.name);
        Assert.Equal(ground, Obj("planeMat").GetComponent<MeshRenderer>().material.name);
        Assert.False(On("completePanel") || On("failPanel") || On("pausePanel"));
        Assert.True(Obj("mainCamera").GetComponent<ThirdPersonCamera>().enabled);
    }

    [Fact]
    public void WinningStageSeventeenPaysOnceAndUnlocksStageEighteen()
    {
        Stage(17);
        // Stage 17 has 4 enemies (Host.enemies[16]); each kill turns off the first active Enemy,
        // so three kills still leave one.
        Do("kill", "kill", "kill");
        Assert.False(On("completePanel"));
        Do("kill");
        Assert.True(On("completePanel") && !On("failPanel"));
        Assert.Equal("5000", Label("cashText"));
        Assert.Equal("2", Label("heartText"));
        Assert.Equal(1, PlayerPrefs.GetInt("l17"));
        Assert.Equal(Frozen, Time.timeScale);
        Assert.False(Obj("mainCamera").GetComponent<ThirdPersonCamera>().enabled);
        Assert.Equal(new[] { "bottom left", "top left", "top right" }, AdsManager.Instance.Banners.Keys);
        // The saved cash is checked only after a further wait, not on the frame the panel opens.
        Do("wait 1");
        Assert.Equal(5000, PlayerPrefs.GetInt("Cash"));
        Do("Next", "Scene2", "Next");
        Assert.False(On("level18"));
        Assert.True(On("level19"));
    }

    [Fact]
    public void LosingStageShowsFailPanelWithoutReward()
    {
        Stage(1);
        // Health starts at 100; 60 leaves 40, and the second hurt brings it to exactly 0.
        Do("hurt 60");
        Assert.False(On("failPanel"));
        Do("hurt 40");
        Assert.True(On("failPanel") && !On("completePanel"));
        Assert.Equal(Frozen, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("l1"));
    }

    [Fact]
    public void LastEnemyDyingWithThePlayerWinsTheStage()
    {
        Stage(1);
        Do("kill");
        // Health is set with no frame run; the next kill's frame sees both the player at 0 and
        // stage 1's last enemy gone, and expects a win.
        Health.Health = 0f;
        Do("kill");
        Assert.True(On("completePanel") && !On("failPanel"));
    }

    [Fact]
    public void PauseFreezesTheStageAndResumeUndoesIt()
    {
        Stage(1);
        Do("Pause", "wait 3");
        Assert.True(On("pausePanel") && !On("player"));
        Assert.Equal(Frozen, Time.timeScale);
        Assert.Equal("", Label("TimeDisplay"));
        Assert.Equal(new[] { "bottom left", "top left", "top right" }, AdsManager.Instance.Banners.Keys);
        Do("Resume");
        Assert.True(On("player") && !On("pausePanel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(AdsManager.Instance.Banners);
    }

    [Fact]
    public void HeartShopSellsHeartsForCoinsAndRefillSpendsOne()
    {
        Stage(1);
        Assert.True(On("purchase_Health_btn"));
        Do("HealthRefill");
        Assert.Equal(100f, Health.Health);
        Do("PurchaseHealth", "Buy10");
        Assert.True(On("purchasedFailPanel") && !On("healthPurchasePanel"));
        // Set only after the first attempt, so that attempt fails with 0 cash.
        PlayerPrefs.SetInt("Cash", 10);
        Do("PurchaseHealth");
        Assert.False(On("purchasedFailPanel") || On("player"));
        Do("Buy10");
        Assert.True(On("purchassedSuccessfulPanel"));
        // Buy10 takes 1 from the 10 saved and adds one heart.
        Assert.Equal(9, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("1", Label("heartText"));
        Do("Pause", "BackPurchaseHealth");
        Assert.True(On("player") && !On("purchasePanel") && !On("pausePanel") && !On("purchase_Health_btn"));
        Assert.Equal(1f, Time.timeScale);
        Do("HealthRefill");
        // One heart lifts health from 100 to 150 and is used up.
        Assert.Equal(150f, Health.Health);
        Assert.Equal("0", Label("heartText"));
    }

    [Fact]
    public void HomeNextAndReplayLeaveTheStage()
    {
        Stage(1);
        // Stage 1 has 2 enemies, so two kills win it, and Replay must bring back both and a time
        // scale of 1.
        Do("kill", "kill", "Replay");
        Assert.Equal("GamePlay", Engine.SceneName);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(On("l1") && !On("completePanel"));
        Assert.Equal("2", Label("remainingEnemyText"));
        Do("Home");
        Assert.Equal("MainMenu", Engine.SceneName);
        Stage(1);
        Do("Next");
        Assert.Equal("Scenes", Engine.SceneName);
    }

    [Fact]
    public void StoreBonusesRaiseHealthInTheNextStage()
    {
        PlayerPrefs.SetInt("Cash", 35000);
        // With 35000 cash, Buy50 changes nothing; Buy30 then leaves 5000, and Buy10 is refused at
        // 5000.
        Do("Store", "Buy50");
        Assert.Equal("35000", Label("cashText"));
        Do("Buy30");
        Assert.Equal("5000", Label("cashText"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Cash"));
        Assert.True(On("purchasedPanel") && !On("mainPanel"));
        Do("backPurchasedSuccessfull", "Buy10");
        Assert.True(On("mainPanel"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Cash"));
        Do("Back");
        Stage(1);
        // 250 against the 100 that Host.Stages sets: the Buy30 bonus added 150.
        Assert.Equal(250f, Health.Health);
        Assert.Equal(250f, Health.MaxHealth);
    }

    [Fact]
    public void StoreAdPaysFiveHundredOnTheStoreBalance()
    {
        PlayerPrefs.SetInt("Cash", 20000);
        // The Advertisement stub calls the callback with Finished before Show returns, so the 500
        // is paid at once.
        Do("Store", "ShowAd");
        Assert.Contains("rewardedVideoZone", printed.ToString());
        Assert.Equal(20500, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("20500", Label("cashText"));
        var callback = typeof(Store).GetMethod("AdCallbackHandler", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (var result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            // Skipped and Failed are sent by reflection; Buy10 then takes 20500 down to 10500,
            // showing that neither paid anything.
            callback.Invoke(Obj("Store").GetComponent<Store>(), new object[] { result });
        }
        Do("Buy10");
        Assert.Equal(10500, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void TimerCountsDownFortyFiveSeconds()
    {
        Stage(1);
        Do("wait 1");
        Assert.Equal("00:44", Label("TimeDisplay"));
        Do("wait 35");
        Assert.Equal("00:09", Label("TimeDisplay"));
        Do("wait 9");
        Assert.Equal("00:00", Label("TimeDisplay"));
    }

    [Fact]
    public void WeaponButtonCyclesThreeWeapons()
    {
        Stage(1);
        var motor = Obj("player").GetComponent<CharacterMotor>();
        // CharacterMotor takes up the new weapon on its Update within the same frame, and three
        // presses bring it back to 0.
        Do("Pistol");
        Assert.Equal(1, motor.CurrentWeapon);
        Do("Pistol", "Pistol");
        Assert.Equal(0, motor.CurrentWeapon);
    }

    [Fact]
    public void BackButtonShowsTheAdFirstThenQuits()
    {
        // The first Escape spends the back-button ad and the run goes on; the second finds none
        // loaded and the run quits.
        Do("back");
        Assert.False(Engine.Quit);
        Assert.Contains("Back-button ad shown", printed.ToString());
        Do("back");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void LinksPrintTheirAddress()
    {
        Do("PrivacyPolicy", "RateUs", "More");
        Assert.Equal(3, printed.ToString().Split('\n').Count(l => l.StartsWith("Open URL: https://")));
    }

    [Fact]
    public void UnknownCommandChangesNothing()
    {
        // MainMenu has no player, so kill is refused, and Pause is not one of its buttons; neither
        // runs a frame.
        Assert.Contains("has no button", Host.Command("kill"));
        Assert.Contains("has no button", Host.Command("Pause"));
        Assert.Equal("MainMenu", Engine.SceneName);
    }
}
