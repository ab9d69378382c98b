using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Common.Managers;
using Common.Utils;
using GameUI;
using Gameplay;
using Mechanic;
using States;
using Xunit;
using static Play;
using Object = UnityEngine.Object;

/// <summary>
/// One test for each job the game offers, numbered as in the jobs list.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The expected rates fit 0.1-second frames blended in at one-tenth weight: the 1/30 s start
    /// becomes 0.9/30 + 0.01 = 0.04 s (25 fps), then 0.9 × 0.04 + 0.01 = 0.046 s.
    /// </summary>
    [Fact]
    public void J01_FrameRateIsSmoothed()
    {
        Host.Reset();
        Assert.Equal(30, AvgFPS.get.fps);
        Frames(1);
        Assert.Equal(25, AvgFPS.get.fps, 2);
        Frames(1);
        Assert.Equal(1 / 0.046f, AvgFPS.get.fps, 2);
    }

    [Fact]
    public void J02_TestDriveMusicFollowsTheTestWorld()
    {
        Boot();
        AudioSource music = GameObject.Find(MainScene.BackgroundMusic).GetComponent<AudioSource>();
        AudioClip bgClip = music.clip;
        GameObject world = Object.Instantiate(GameConfig.instance.testWorldPrefab);
        Assert.Equal(world.GetComponent<BackgroundSoundController>().testdriveClip, music.clip);
        Assert.Equal(0.2f, music.volume);
        Object.Destroy(world);
        // Creating the test world switches the music at once, but the restore is asserted only
        // after a frame, once the destroyed world has gone through the frame loop.
        Frames(1);
        Assert.Equal(bgClip, music.clip);
        Assert.Equal(1f, music.volume);
    }

    [Fact]
    public void J03_RenderSetsLieApartAndFreedLeftRoomIsReused()
    {
        Host.Reset();
        GameObject prefab = Host.Asset(new GameObject("Model"));
        prefab.AddComponent<MeshRenderer>();
        bool[] dead = new bool[4];
        CameraRendererSingleton renderer = CameraRendererSingleton.get;
        RenderTexture texture = renderer.CreateNewRenderingSet(prefab, () => dead[0]);
        renderer.CreateNewRenderingSet(prefab, () => dead[1]);
        renderer.CreateNewRenderingSet(prefab, () => dead[2]);
        // Reads each camera set's x position in child order, so a reused slot appears at the end
        // of the list rather than in position order.
        Func<float[]> cameras = () => Enumerable.Range(0, renderer.transform.childCount).Select(i => renderer.transform.GetChild(i).position.x).ToArray();
        Assert.Equal(new[] { 256, 256 }, new[] { texture.width, texture.height });
        // Sets are spaced one unit apart along x, starting at 0.5.
        Assert.Equal(new[] { 0.5f, 1.5f, 2.5f }, cameras());
        Assert.Equal(LayerMask.NameToLayer("Render"), renderer.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.layer);

        // After one frame both dead sets are gone and the first set's texture is destroyed, which
        // Unity's object truth test reports as false.
        dead[0] = dead[1] = true;
        Frames(1);
        Assert.Equal(new[] { 2.5f }, cameras());
        Assert.False(texture);
        renderer.CreateNewRenderingSet(prefab, () => dead[3]);
        // The new set takes x 1.5, not the lower free 0.5, and is listed after the surviving 2.5.
        Assert.Equal(new[] { 2.5f, 1.5f }, cameras());
    }

    [Fact]
    public void J04_PlatformIsHiddenUnderGround()
    {
        Host.Reset();
        GameObject platform = new GameObject("Platform");
        MeshRenderer platformRenderer = platform.AddComponent<MeshRenderer>();
        DeactivatePlatformWhenUnderGround lift = new GameObject("Lift").AddComponent<DeactivatePlatformWhenUnderGround>();
        lift.Init(platform);
        // At height 1 the platform stays visible and at height 0 its renderer is disabled, so the
        // cut-off lies between the two.
        lift.transform.position = new Vector3(0, 1, 0);
        Frames(1);
        Assert.True(platformRenderer.enabled);
        lift.transform.position = new Vector3(0, 0, 0);
        Frames(1);
        Assert.False(platformRenderer.enabled);
    }

    [Fact]
    public void J05_ParticlesGoAfterTheirDelay()
    {
        Host.Reset();
        DeleteParticles particles = new GameObject("Sparks").AddComponent<DeleteParticles>();
        particles.delay = 0.5f;
        // Two 0.25 s frames reach 0.5 s, equal to the delay, and the object survives; it is gone
        // after the third frame, at 0.75 s.
        Frames(2, 0.25f);
        Assert.True(particles.gameObject);
        Frames(1, 0.25f);
        Assert.False(particles.gameObject);
    }

    [Fact]
    public void J06_AchievementId()
    {
        Assert.Equal("YOUR_ACHIEVEMENT_ID", GPGSMapping.GetGPGSId());
    }

    [Fact]
    public void J07_EnumStepsAndWraps()
    {
        // COMMON steps up to RARE, while LEGENDARY has no next value and wraps back to COMMON.
        Assert.Equal(Rarity.RARE, IncrementEnum.Increment(Rarity.COMMON));
        Assert.Equal(Rarity.COMMON, IncrementEnum.Increment(Rarity.LEGENDARY));
    }

    [Fact]
    public void J08_LoadShowsTheLoadingStateThenTheStateWithItsParameter()
    {
        Boot();
        Vehicle car = Job();
        // Load shows LoadLevelState first and reaches the target state one frame later; the
        // parameter's vehicle arrives there, with its broken parts listed one per line in the
        // results text.
        LoadAsync.get.Load<AnalysisResultsState>(new AnalysisResultsStateParameter { vehicle = car });
        Is<LoadLevelState>();
        Frames(1);
        Is<AnalysisResultsState>();
        Assert.Equal("Brakes\nClutch", Find<AnalysisResultsStateConnector>().brokenParts.text);
    }

    [Fact]
    public void J09_AdsContextOfAState()
    {
        Host.Reset();
        GameObject go = new GameObject("States");
        // A state type with no mapping, such as GenericPopupState, gives "undefined".
        Assert.Equal("garage", AdsContext.StateToStringId(go.AddComponent<GarageState>()));
        Assert.Equal("title", AdsContext.StateToStringId(go.AddComponent<TitleState>()));
        Assert.Equal("undefined", AdsContext.StateToStringId(go.AddComponent<GenericPopupState>()));
    }

    [Fact]
    public void J10_DeliveriesAreStoredAndHandedOver()
    {
        Boot();
        DateTime arrival = DateTime.Now.AddHours(1);
        // One delivery at arrival + 10 min and a batch of three at arrival make four entries; the
        // next delivery time is the earliest, arrival, not the first one added.
        DeliveryData.AddDelivery("part", arrival.AddMinutes(10));
        DeliveryData.AddDelivery("part", arrival, 3);
        Assert.Equal(4, DeliveryData.GetPartsWithDeliveries()["part"].Count);
        Assert.True(DeliveryData.HasDelivery("part"));
        Assert.False(DeliveryData.HasDelivery("other"));
        Assert.InRange((DeliveryData.GetNextDeliveryTime("part") - arrival).TotalSeconds, -2, 2);

        // Removing the next delivery hands over all three parts due at arrival at once and leaves
        // only the later single entry.
        DeliveryData.RemoveNextDelivery("part");
        Assert.Equal(3, GlobalData.PartCount("part"));
        Assert.Single(DeliveryData.GetPartsWithDeliveries()["part"]);

        // Writes the "deliveries" key directly as a JSON map of part to due times, one an hour
        // past and one at arrival. GetNextDeliveryTime still reports arrival, and Update hands
        // over only the overdue part, so the count goes from 3 to 4.
        PlayerPrefs.SetString("deliveries", "{\"part\":[" + DateTime.Now.AddHours(-1).ToFloat() + "," + arrival.ToFloat() + "]}");
        Assert.InRange((DeliveryData.GetNextDeliveryTime("part") - arrival).TotalSeconds, -2, 2);
        DeliveryData.Update();
        Assert.Equal(4, GlobalData.PartCount("part"));
        Assert.Single(DeliveryData.GetPartsWithDeliveries()["part"]);
    }

    [Fact]
    public void J11_ObjectSurvivesASceneLoad()
    {
        Boot();
        GameObject kept = new GameObject("Kept");
        kept.AddComponent<Gameplay.DontDestroyOnLoad>();
        // GameConfig's object comes from Boot without DontDestroyOnLoad, so the Single load
        // destroys it while "Kept" survives; the load itself completes only on the next frame.
        GameObject config = Find<GameConfig>().gameObject;
        SceneManager.LoadSceneAsync("MainScene", LoadSceneMode.Single);
        Frames(1);
        Assert.True(kept);
        Assert.False(config);
    }

    [Fact]
    public void J12_SavedGameData()
    {
        Boot();
        // A fresh Boot starts with 500 coins, and setting coins updates the top bar counter
        // immediately, without a frame.
        Assert.Equal(500, GlobalData.coins);
        GlobalData.coins = 123;
        Assert.Equal(123, GlobalData.coins);
        Assert.Equal("123", Manager.Get<CommonUIManager>().topBar.coinsCounter.GetComponent<Text>().text);
        GlobalData.jobsDone++;
        GlobalData.CurrentVehicle = 2;
        GlobalData.currentGarage = 1;
        Assert.Equal(new[] { 1, 2, 1 }, new[] { GlobalData.jobsDone, GlobalData.CurrentVehicle, GlobalData.currentGarage });
        // Two adds and one remove leave one wheel; garage 3 starts locked until UnlockGarage is
        // called.
        GlobalData.AddPart("wheel");
        GlobalData.AddPart("wheel");
        GlobalData.RemovePart("wheel");
        Assert.Equal(1, GlobalData.PartCount("wheel"));
        Assert.True(GlobalData.LockedGarage(3));
        GlobalData.UnlockGarage(3);
        Assert.False(GlobalData.LockedGarage(3));
    }

    [Fact]
    public void J13_BalanceDefaultsAreTunedByTheServer()
    {
        Boot();
        ModelManager model = Manager.Get<ModelManager>();
        Assert.Equal(new[] { 0, 1000, 600, 600, 100 }, new[] { model.pricing.GaragePrice(0), model.pricing.GaragePrice(1), model.pricing.AnalizePrice(), model.pricing.CoinsForAd(), model.pricing.GetItNowPrice() });
        Assert.Equal(new[] { 200, 60, 100 }, new[] { model.upgrades.ToolPrice(2, 0), model.upgrades.ToolDeliveryTime(2, 0), model.upgrades.ToolGetItNowPrice(2, 0) });
        Assert.Equal(1f, model.upgrades.ToolDifficulty(2, 0));
        Assert.Equal(new[] { 25, 1000 }, new[] { model.jobsBalance.DeliveryTime(), model.jobsBalance.TestDriveDistance() });
        Assert.Equal(0.4f, model.jobsBalance.GetChanceOfDestroyingPart());
        Assert.False(model.leaderboards.LeaderboardsEnabled());
        // With the default balance, the number of jobs to choose grows with jobs done: 0, 1, 2 and
        // 3 jobs give 1, 2, 3 and 6.
        for (int done = 0; done < 4; done++) {
            Assert.Equal(new[] { 1, 2, 3, 6 }[done], model.jobsBalance.JobsToChooseCount());
            GlobalData.jobsDone++;
        }

        string file = System.IO.Path.GetTempFileName();
        // Keys in the JSON file override defaults by name when Boot runs with TUNING_FILE set; the
        // variable is cleared in finally so that later Boot calls, even after a failure, read only
        // defaults.
        System.IO.File.WriteAllText(file, "{\"price.garage.1\": 1500, \"jobs.choose.count\": 8, \"leaderboards.enabled\": 1}");
        Environment.SetEnvironmentVariable("TUNING_FILE", file);
        try {
            Boot();
        } finally {
            Environment.SetEnvironmentVariable("TUNING_FILE", null);
        }
        model = Manager.Get<ModelManager>();
        // At three jobs done the defaults gave 6, so 8 shows the tuned value in effect; jobsDone
        // is set again because the loop above left it at 4.
        GlobalData.jobsDone = 3;
        Assert.Equal(new[] { 1500, 8 }, new[] { model.pricing.GaragePrice(1), model.jobsBalance.JobsToChooseCount() });
        Assert.True(model.leaderboards.LeaderboardsEnabled());
    }

    [Fact]
    public void J14_BootLoadsMainSceneOnTopAndCallsBackOnce()
    {
        Host.Reset();
        MainScene.Register();
        int loaded = 0;
        LoadMainSceneAdditively boot = new GameObject("Boot").AddComponent<LoadMainSceneAdditively>();
        // After one frame GameConfig is not found yet. After three more it is, the callback has
        // run exactly once, and the boot object still exists, since an additive load does not
        // clear the scene.
        boot.onLoaded = () => loaded++;
        Frames(1);
        Assert.Null(Find<GameConfig>());
        Frames(3);
        Assert.Equal(1, loaded);
        Assert.NotNull(Find<GameConfig>());
        Assert.True(boot);
    }

    [Fact]
    public void J15_TestWorldCameraValuesReachTheTestDriveCamera()
    {
        Boot();
        Vehicle car = Job();
        TestWorldConfig world = GameConfig.instance.testWorldPrefab.GetComponent<TestWorldConfig>();
        // These values are set on the prefab before the push and reach the camera when
        // TestDriveState starts, before any frame.
        world.MouseSpeed = 1;
        world.MouseScrollSpeed = 2;
        world.MinDistance = 3;
        world.MaxDistance = 4;
        world.FollowDistance = 5;
        world.FollowHeight = 6;
        Machine.PushState<TestDriveState>(new TestDriveStateParameter { vehicle = car, testDriveSelected = world.gameObject });
        VehicleTuningCamera cam = Find<VehicleTuningCamera>();
        Assert.Equal(new float[] { 1, 2, 3, 4, 5, 6 }, new[] { cam.MouseSpeed, cam.MouseScrollSpeed, cam.MinDistance, cam.MaxDistance, cam.FollowDistance, cam.FollowHeight });
        Frames(1);
        Transform vehicle = Find<VehicleController>().transform;
        // After one frame the camera sits FollowHeight 6 above and FollowDistance 5 behind the
        // vehicle along z, to three decimal places.
        Assert.Equal(0, Vector3.Distance(vehicle.position + new Vector3(0, 6, -5), cam.transform.position), 3);
    }

    [Fact]
    public void J16_JobListItem()
    {
        Boot();
        JobListItem item = MainScene.Build<JobListItem>();
        // SetRarity writes the review button's Image sprite, so the Image is added here first.
        item.reviewButton.gameObject.AddComponent<Image>();
        Sprite rareBackground = new Sprite(), rareButton = new Sprite(), on = new Sprite(), off = new Sprite();
        item.raritySetups = new[] { new JobListItem.RaritySetup { rarity = Rarity.COMMON }, new JobListItem.RaritySetup { rarity = Rarity.RARE, background = rareBackground, button = rareButton } };
        item.lockedObjects = new[] { new GameObject("Lock") };
        item.unlockedObjects = new[] { new GameObject("Price") };
        item.difficultyIcons = new[] { new GameObject("1"), new GameObject("2"), new GameObject("3") };
        foreach (GameObject icon in item.difficultyIcons)
            icon.AddComponent<Image>();
        item.difficultyOnIcon = on;
        item.difficultyOffIcon = off;

        // SetRarity picks the RaritySetup whose rarity matches; locking shows lockedObjects, hides
        // unlockedObjects and fades the vehicle photo to alpha 0.3.
        item.SetRarity(Rarity.RARE);
        Assert.Equal(rareBackground, item.background.sprite);
        Assert.Equal(rareButton, item.reviewButton.GetComponent<Image>().sprite);
        item.SetLocked(true);
        Assert.True(item.lockedObjects[0].activeSelf);
        Assert.False(item.unlockedObjects[0].activeSelf);
        Assert.Equal(0.3f, item.vehiclePhoto.color.a);
        // MEDIUM lights the first two of the three difficulty icons.
        item.SetDifficulty(Difficulties.MEDIUM);
        Assert.Equal(new[] { on, on, off }, item.difficultyIcons.Select(i => i.GetComponent<Image>().sprite));
        item.difficulty.defaultText = "Difficulty {0}";
        item.difficulty.ForceRefresh();
        // The {0} in defaultText is filled with empty text, leaving a trailing space.
        Assert.Equal("Difficulty ", item.difficulty.GetComponent<Text>().text);
    }

    [Fact]
    public void J17_PartShopItemStates()
    {
        Host.Reset();
        PartShopItem item = MainScene.Build<PartShopItem>();
        Func<bool[]> shown = () => new[] { item.canBuyGO.activeSelf, item.needToUnlockGO.activeSelf, item.lockGO.activeSelf };
        // NEED_UPGRADE shows both the unlock hint and the lock; CAN_BUY shows only the buy object.
        item.SetState(PartShopItem.State.NEED_UPGRADE);
        Assert.Equal(new[] { false, true, true }, shown());
        item.SetState(PartShopItem.State.CAN_BUY);
        Assert.Equal(new[] { true, false, false }, shown());
    }

    [Fact]
    public void J18_ToolShopItemStates()
    {
        Host.Reset();
        ToolShopItem item = MainScene.Build<ToolShopItem>();
        Func<bool[]> shown = () => new[] { item.canBuyGO.activeSelf, item.lockGO.activeSelf, item.upgradeRequiredGO.activeSelf };
        // LOCKED shows the lock and the upgrade hint, CAN_BUY only the buy object, and OWNED none
        // of the three.
        item.SetState(ToolShopItem.State.LOCKED);
        Assert.Equal(new[] { false, true, true }, shown());
        item.SetState(ToolShopItem.State.CAN_BUY);
        Assert.Equal(new[] { true, false, false }, shown());
        item.SetState(ToolShopItem.State.OWNED);
        Assert.Equal(new[] { false, false, false }, shown());
    }

    [Fact]
    public void J19_TopBar()
    {
        Boot();
        TopBarController bar = Manager.Get<CommonUIManager>().topBar;
        Func<bool[]> shown = () => new[] { bar.backButton.gameObject.activeSelf, bar.addCoinsGO.activeSelf, bar.timerGO.activeSelf };
        var modes = new[] { TopBarController.TopBarMode.Back, TopBarController.TopBarMode.BackAndCoins, TopBarController.TopBarMode.BackAndTimer,
            TopBarController.TopBarMode.All, TopBarController.TopBarMode.Hidden, TopBarController.TopBarMode.Coins };
        // Each string gives the visibility of the back button, add-coins object and timer, in that
        // order, as 1 or 0 for the matching mode.
        var expected = new[] { "100", "110", "101", "111", "000", "010" };
        for (int i = 0; i < modes.Length; i++) {
            bar.RefreshButtons(modes[i], null);
            Assert.Equal(expected[i], string.Concat(shown().Select(b => b ? "1" : "0")));
        }

        // 100.5 s shows as 1:40; a later 101.2 s leaves it at 1:40, and 98 s updates it to 1:38.
        bar.SetTime(100.5f);
        Assert.Equal("1:40", bar.timer.text);
        bar.SetTime(101.2f);
        Assert.Equal("1:40", bar.timer.text);
        bar.SetTime(98);
        Assert.Equal("1:38", bar.timer.text);

        Machine.SetState<ToolsShopState>();
        // In the tool shop, the add-coins button opens WatchXAdsPopUpState and is disabled. A
        // second click and a full refresh keep it disabled while the popup is open, and popping
        // back to the shop enables it again.
        Click(bar.addCoinsButton);
        Is<WatchXAdsPopUpState>();
        Assert.False(bar.addCoinsButton.interactable);
        Click(bar.addCoinsButton);
        bar.RefreshButtons(TopBarController.TopBarMode.All, null);
        Assert.False(bar.addCoinsButton.interactable);
        Machine.PopState();
        Is<ToolsShopState>();
        Assert.True(bar.addCoinsButton.interactable);

        bool ownBack = false;
        // A callback given to RefreshButtons replaces the default back action; with null, the back
        // button leaves TitleState for the GarageState beneath it.
        bar.RefreshButtons(TopBarController.TopBarMode.Back, () => ownBack = true);
        Click(bar.backButton);
        Assert.True(ownBack);
        Machine.SetState<GarageState>();
        Machine.PushState<TitleState>();
        bar.RefreshButtons(TopBarController.TopBarMode.Back, null);
        Click(bar.backButton);
        Is<GarageState>();
    }

    [Fact]
    public void J20_SuccessPaysTheJobAndLeadsToTheScore()
    {
        Boot();
        Job();
        GlobalData.generatedJobs = new System.Collections.Generic.List<Job> { new Job() };
        // A start time of -75 makes the elapsed time about 75 s, shown as 1:15 on the score
        // screen.
        GlobalData.currentJob.startTime = -75;
        Machine.PushState<SuccessState>(new SuccessStateStartParameter { goToTutorialSuccess = true });
        Frames(1);
        SuccessStateConnector success = Find<SuccessStateConnector>();
        // Coins reach 800 from Boot's 500, one job is counted, the generated job list is cleared,
        // and time is paused with a time scale of 0.
        Assert.Equal(new[] { 800, 1 }, new[] { GlobalData.coins, GlobalData.jobsDone });
        Assert.Null(GlobalData.generatedJobs);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(GlobalData.currentJob.customerPhoto, success.customerPhoto.sprite);
        Assert.Contains(success.description.text, GameConfig.jobsConfig.jobSuccessTexts);

        Click(success.acceptButton);
        Is<ScoreState>();
        Assert.Equal("1:15", Find<ScoreStateConnector>().time.text);
        // Because goToTutorialSuccess was set, continuing from the score leads to
        // TutorialSuccessState.
        Click(Find<ScoreStateConnector>().continueButton);
        Is<TutorialSuccessState>();
    }

    [Fact]
    public void J21_TestDrivePopupSellsTheAnalysisAndStartsTheTestDrive()
    {
        Boot();
        Vehicle car = Job();
        Machine.PushState<TestDrivePopupState>(new TestDrivePopupStateParameter { vehicle = car });
        TestDrivePopupStateConnector popup = Find<TestDrivePopupStateConnector>();
        // The analysis costs 600 coins, so 700 leave 100 after buying it.
        Assert.Equal("Analysis for 600 coins", popup.analysisButtonText.GetComponent<Text>().text);
        GlobalData.coins = 700;
        Click(popup.analysisButton);
        Is<AnalysisResultsState>();
        Assert.Equal(100, GlobalData.coins);
        Machine.PopState();

        // With a single test drive, the button starts TestDriveState right away with the default
        // TestWorld prefab instantiated.
        Click(popup.testDriveButton);
        Is<TestDriveState>();
        Assert.Equal("TestWorld(Clone)", Find<TestWorldConfig>().gameObject.name);
        Machine.SetState<TestDrivePopupState>(new TestDrivePopupStateParameter { vehicle = car });
        // SetState builds a fresh popup, so after a frame its connector is found again before it
        // is switched to multiple test drives.
        Frames(1);
        popup = Find<TestDrivePopupStateConnector>();
        popup.myTestDrive = TestDrivePopupStateConnector.TestDrive.multiple_test_drive;
        Click(popup.testDriveButton);
        Is<ChooseModeState>();
        // Only active buttons in the mode list count; there are two worlds, and the second starts
        // the night world.
        Button[] worlds = Find<ChooseModeStateConnector>().modeButton.transform.parent.GetComponentsInChildren<Button>().Where(b => b.gameObject.activeSelf).ToArray();
        Assert.Equal(2, worlds.Length);
        Click(worlds[1]);
        Is<TestDriveState>();
        Assert.Equal("NightTestWorld(Clone)", Find<TestWorldConfig>().gameObject.name);
    }

    [Fact]
    public void J22_TestDriveRunsToTheTargetDistanceAndCanBeLeft()
    {
        Boot();
        Vehicle car = Job();
        TestDriveStateParameter drive = new TestDriveStateParameter { vehicle = car, testDriveSelected = GameConfig.instance.testWorldPrefab };
        Machine.PushState<TestDriveState>(drive);
        // The repair view is hidden while the drive runs and shown again after leaving it.
        GameObject repairView = GlobalData.repairVehicleScene.transform.GetChild(0).gameObject;
        Assert.False(repairView.activeSelf);
        TestDriveStateConnector controls = Find<TestDriveStateConnector>();
        Rigidbody body = Find<VehicleController>().GetComponent<Rigidbody>();
        // Gravity stays off until the first frame of the drive.
        Assert.False(body.useGravity);
        Frames(1);
        Assert.True(body.useGravity);

        controls.gasPedal.OnPointerDown(new PointerEventData());
        Frames(20);
        Assert.True(body.transform.position.z > 5);
        // Twenty frames of held gas move the car more than 5 along z, and the top bar timer reads
        // 9:58 or 9:57.
        Assert.Matches("^9:5[78]$", Manager.Get<CommonUIManager>().topBar.timer.text);
        // The second token after splitting on spaces and slashes is the distance shown, which may
        // trail the car's z by up to 2.
        int shown = int.Parse(controls.distanceText.text.Split(' ', '/')[1]);
        Assert.InRange(body.transform.position.z - shown, 0, 2);
        controls.steeringWheel.OnPointerDown(new PointerEventData());
        // Dragging the wheel to x 90 steers the car towards positive x.
        controls.steeringWheel.OnDrag(new PointerEventData { position = new Vector2(90, 0) });
        Frames(5);
        Assert.True(body.transform.position.x > 1);

        TopBarController bar = Manager.Get<CommonUIManager>().topBar;
        // Back asks for confirmation in a GenericPopupState that uses the tutorial popup. Its left
        // button returns to the drive; its right button ends it, destroying the test world,
        // vehicle and camera.
        Click(bar.backButton);
        Is<GenericPopupState>();
        Click(Find<TutorialStateConnector>().leftButton);
        Is<TestDriveState>();
        Click(bar.backButton);
        Click(Find<TutorialStateConnector>().rightButton);
        Is<RepairVehicleOverviewState>();
        Assert.True(repairView.activeSelf);
        Assert.Null(Find<TestWorldConfig>());
        Assert.Null(Find<VehicleController>());
        Assert.Null(Find<VehicleTuningCamera>());

        Machine.PushState<TestDriveState>(drive);
        Find<TestDriveStateConnector>().gasPedal.OnPointerDown(new PointerEventData());
        // Holding the gas for up to 200 frames reaches the target distance, which ends the drive
        // in AnalysisResultsState; back from there also returns to the overview and removes the
        // world.
        for (int i = 0; i < 200 && !Machine.IsCurrentStateA<AnalysisResultsState>(); i++)
            Frames(1);
        Is<AnalysisResultsState>();
        Click(bar.backButton);
        Is<RepairVehicleOverviewState>();
        Assert.True(repairView.activeSelf);
        Assert.Null(Find<TestWorldConfig>());
    }

    [Fact]
    public void J23_ToolShopSellsToolsInOrder()
    {
        Boot();
        Machine.SetState<GarageState>();
        Machine.PushState<ToolsShopState>();
        Func<string> shop = () => string.Join(",", Find<ToolsShopStateConnector>().toolShopItems.Select(i => i.canBuyGO.activeSelf ? "buy" : i.lockGO.activeSelf ? "locked" : "owned"));
        // Only the first tool can be bought at the start; the others are locked.
        Assert.Equal("buy,locked,locked", shop());
        Click(Find<ToolsShopStateConnector>().toolShopItems[0].button);
        Is<OrderToolState>();
        OrderToolStateConnector order = Find<OrderToolStateConnector>();
        Assert.Equal("Wrench 100", order.toolName.text + " " + order.price.text);
        Click(order.buyButton);
        Is<ToolsShopState>();
        // Ordering the 100-coin wrench charges at once but only starts a delivery, so the wrench
        // is not unlocked yet.
        Assert.Equal(400, GlobalData.coins);
        Tool wrench = GameConfig.upgradesConfig.Tools[0];
        Assert.False(wrench.IsUnlocked);

        Click(Find<ToolsShopStateConnector>().toolShopItems[0].button);
        order = Find<OrderToolStateConnector>();
        // Reopening shows about 30 minutes left and a 50-coin get-it-now price; paying it unlocks
        // the wrench at once and makes the next tool buyable.
        Assert.Matches("^(29:5.|30:0.) 50$", order.timeLeft.text + " " + order.price.text);
        Click(order.getItNowButton);
        Assert.True(wrench.IsUnlocked);
        Assert.Equal(350, GlobalData.coins);
        Assert.Equal("owned,buy,locked", shop());

        Tool jack = GameConfig.upgradesConfig.Tools[1];
        DeliveryData.AddDelivery(jack.Key, DateTime.Now.AddHours(1));
        // The stored deliveries are overwritten with one jack entry already due, and a single
        // frame is enough for it to be handed over and unlock the jack.
        PlayerPrefs.SetString("deliveries", "{\"" + jack.Key + "\":[" + DateTime.Now.AddSeconds(-5).ToFloat() + "]}");
        Frames(1);
        Assert.True(jack.IsUnlocked);

        Click(Manager.Get<CommonUIManager>().topBar.backButton);
        Is<GarageState>();
    }

    [Fact]
    public void J24_TutorialPopupShowsTheCallersConfiguration()
    {
        Boot();
        bool left = false;
        Machine.PushState<TutorialState>(new TutorialPopUpStateStartParameter {
            configureMessage = t => t.defaultText = "welcome",
            configureLeftButton = (b, t) => { t.defaultText = "skip"; b.onClick.AddListener(() => left = true); },
            configureRightButton = (b, t) => { t.defaultText = "next"; t.transformation = TranslateText.TransformationMode.FIRST_LETTER_UPPER; }
        });
        TutorialStateConnector popup = Find<TutorialStateConnector>();
        // Each callback edits its text before display; FIRST_LETTER_UPPER turns "next" into
        // "Next", and the listener added to the left button runs on click.
        Assert.Equal(new[] { "welcome", "skip", "Next" }, new[] { popup.message, popup.leftButtonText, popup.rightButtonText }.Select(t => t.GetComponent<Text>().text));
        Click(popup.leftButton);
        Assert.True(left);
    }

    [Fact]
    public void J25_TutorialSuccessTurnsThePageThenOpensTheToolShop()
    {
        Boot();
        Machine.SetState<TutorialSuccessState>();
        // Time is paused here to check that buying tools sets the time scale back to 1.
        Time.timeScale = 0;
        TutorialSuccessStateConnector popup = Find<TutorialSuccessStateConnector>();
        Assert.Equal(new[] { true, false }, new[] { popup.firstPage.activeSelf, popup.secondPage.activeSelf });
        Click(popup.okButton);
        Assert.Equal(new[] { false, true }, new[] { popup.firstPage.activeSelf, popup.secondPage.activeSelf });
        // Ok turns to the second page; buy tools opens the tool shop above GarageState, which is
        // where popping leads.
        Click(popup.buyToolsButton);
        Is<ToolsShopState>();
        Assert.Equal(1, Time.timeScale);
        Machine.PopState();
        Is<GarageState>();
    }
}
