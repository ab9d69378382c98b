// Stand-in for the game's main scene (a Unity scene file, not written here): the same objects built
// as code and registered with the stand-in SceneManager under "MainScene". Blank sprites and clips
// stand for the art.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Common.Managers;
using Common.Managers.States.UI;
using GameUI;
using Gameplay;
using Mechanic;
using States;

public static class MainScene
{
    public const string BackgroundMusic = "BackgroundMusic";

    public static void Register()
    {
        SceneManager.Register("MainScene", Build);
    }

    /// <summary>
    /// An object with a T, and a blank child, with the component of the field's type, for every
    /// widget field of T left empty. Its lifecycle starts once it is whole; an asset gets none.
    /// </summary>
    public static T Build<T>(Transform parent = null, bool asset = false) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        if (asset)
            Host.Asset(go);
        go.transform.SetParent(parent, false);
        T component = go.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
            if (field.GetValue(component) == null && (field.FieldType == typeof(GameObject) || field.FieldType.IsSubclassOf(typeof(Component)))) {
                GameObject widget = new GameObject(field.Name);
                widget.transform.SetParent(go.transform, false);
                field.SetValue(component, field.FieldType == typeof(GameObject) ? widget : widget.GetComponent(field.FieldType) ?? widget.AddComponent(field.FieldType));
            }
        go.SetActive(true);
        return component;
    }

    static void Build()
    {
        AudioClip music = new AudioClip();
        AudioSource musicSource = new GameObject(BackgroundMusic).AddComponent<AudioSource>();
        musicSource.clip = music;
        musicSource.Play();

        GameConfig config = new GameObject("GameConfig").AddComponent<GameConfig>();
        config.garageDetails = new[] { Build<GarageConfig>(config.transform), Build<GarageConfig>(config.transform) };
        Build<JobsConfig>(config.transform).jobSuccessTexts = new[] { "The customer is delighted!", "Good as new!" };
        Build<UpgradesConfig>(config.transform).Tools = new[] { new Tool("Wrench", new Sprite()), new Tool("Jack", new Sprite()), new Tool("Welder", new Sprite()) };
        config.testWorldPrefab = TestWorld("TestWorld", music);
        config.testWorlds = new[] { config.testWorldPrefab, TestWorld("NightTestWorld", music) };
        GameObject car = Host.Asset(new GameObject("Car"));
        car.AddComponent<Rigidbody>();
        car.AddComponent<MeshRenderer>();
        car.AddComponent<VehicleController>();
        config.vehicles = new[] { car };

        GameObject managers = new GameObject("Managers");
        managers.AddComponent<StateMachineManager>();
        managers.AddComponent<TranslationsManager>();
        managers.AddComponent<ModelManager>();
        new GameObject("LoadAsync").AddComponent<LoadAsync>();

        GameObject canvas = new GameObject("Canvas");
        CommonUIManager ui = canvas.AddComponent<CommonUIManager>();
        ui.canvas = canvas;
        ui.background = new GameObject("Background");
        ui.background.transform.SetParent(canvas.transform, false);
        ui.backgroundOverlay = new GameObject("BackgroundOverlay");
        ui.backgroundOverlay.transform.SetParent(canvas.transform, false);
        ui.topBar = Build<TopBarController>(canvas.transform);
        ToolsShopStateConnector toolsShop = Build<ToolsShopStateConnector>(null, true);
        toolsShop.toolItemPrefab = Build<ToolShopItem>(null, true).gameObject;
        TestDrivePopupStateConnector testDrivePopup = Build<TestDrivePopupStateConnector>(null, true);
        testDrivePopup.analysisButtonText.defaultText = "Analysis for {0} coins";
        ChooseModeStateConnector chooseMode = Build<ChooseModeStateConnector>(null, true);
        chooseMode.modeButton.gameObject.SetActive(false);
        ui.connectors = new UIConnector[] {
            toolsShop, testDrivePopup, chooseMode,
            Build<SuccessStateConnector>(null, true), Build<TestDriveStateConnector>(null, true),
            Build<TutorialStateConnector>(null, true), Build<TutorialSuccessStateConnector>(null, true),
            Build<WatchXAdsPopUpStateConnector>(null, true), Build<AnalysisResultsStateConnector>(null, true),
            Build<ScoreStateConnector>(null, true), Build<OrderToolStateConnector>(null, true)
        };

        GameObject repair = new GameObject("RepairVehicleScene");
        repair.AddComponent<RepairVehicleScene>();
        new GameObject("Lift").transform.SetParent(repair.transform, false);
    }

    static GameObject TestWorld(string name, AudioClip music)
    {
        TestWorldConfig world = Build<TestWorldConfig>(null, true);
        world.gameObject.name = name;
        world.vehiclePivot.localPosition = new Vector3(0, 1, 0);
        GameObject ground = new GameObject("Ground");
        ground.transform.SetParent(world.transform, false);
        ground.transform.localPosition = new Vector3(0, -0.5f, 0);
        ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 10000);
        BackgroundSoundController sound = world.gameObject.AddComponent<BackgroundSoundController>();
        sound.testdriveClip = new AudioClip();
        sound.bgClip = music;
        sound.BackgroundMusicObjName = BackgroundMusic;
        return world.gameObject;
    }
}
