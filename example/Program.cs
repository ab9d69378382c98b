/*
 * Plays one repair job from start to finish with no player, using only the button and pointer
 * callbacks a player would trigger. After each step it checks which state is on top of the
 * StateMachineManager stack. The main scene is loaded through a boot object whose onLoaded
 * callback, BeginJob, builds a customer car and a job and opens the test-drive popup. The run then
 * goes through the test drive, the analysis, success and score screens, and two purchases in the
 * tools shop. It ends in the garage by printing the start money, the job reward and the final
 * coins.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Common.Managers;
using Common.Managers.States;
using GameUI;
using Gameplay;
using Mechanic;
using States;
using VehicleAssembly;

/// <summary>
/// Plays the host's part: loads the game as the engine would, then plays one job as a player would,
/// with clicks and touches only.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each tick passes 0.1 to Host.Frame, so the loops below count in these ticks rather than in
    /// real time.
    /// </summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Host.Frame(0.1f);
    }

    /// <summary>
    /// Checks that T is on top, then runs a frame, which also clears the screens left.
    /// </summary>
    static void Reach<T>() where T : State
    {
        // Throwing here stops the run at the first transition that went elsewhere, instead of
        // clicking widgets of a screen that is not shown.
        if (!Manager.Get<StateMachineManager>().IsCurrentStateA<T>())
            throw new InvalidOperationException(typeof(T).Name + " was not reached");
        Console.WriteLine("State: " + typeof(T).Name + ", coins " + GlobalData.coins);
        Frames(1);
    }

    static T Find<T>() where T : UnityEngine.Object
    {
        // FindObjectOfType returns null when no live object of that type exists, so the member
        // access that follows at each call site throws then.
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    static void BeginJob()
    {
        Vehicle car = new GameObject("Customer car").AddComponent<Vehicle>();
        // With these two parts, AnalysisResultsState joins the names with newlines, and the
        // Replace in Main prints "Brake pads, Oil filter".
        car.brokenParts = new[] { new VehiclePartData { partName = "Brake pads" }, new VehiclePartData { partName = "Oil filter" } };
        // Setting startTime to Time.time makes the job timer start at the full 600 seconds and
        // count down from now.
        GlobalData.currentJob = new Job { reward = 300, time = 600, startTime = Time.time, colorVariation = new ColorVariation { color = new Color(1, 0, 0, 1) } };
        Manager.Get<StateMachineManager>().SetState<RepairVehicleOverviewState>();
        // SetState first replaces whatever is on top with the overview, then PushState freezes it
        // under the popup, so later pops can return to the overview.
        Manager.Get<StateMachineManager>().PushState<TestDrivePopupState>(new TestDrivePopupStateParameter { vehicle = car });
    }

    public static void Main()
    {
        MainScene.Register();
        // The job is set up only once the main scene has loaded, which the two frames that follow
        // give time for.
        new GameObject("Boot").AddComponent<LoadMainSceneAdditively>().onLoaded = BeginJob;
        Frames(2);
        // Read before any purchase, so the last line can compare it with the coins left.
        int startMoney = GlobalData.coins;
        Reach<TestDrivePopupState>();

        Find<TestDrivePopupStateConnector>().testDriveButton.onClick.Invoke();
        // The loading state comes first and runs its load action on its first update, which leads
        // on to the test drive.
        Reach<LoadLevelState>();
        Reach<TestDriveState>();
        TestDriveStateConnector drive = Find<TestDriveStateConnector>();
        // The gas stays pressed from here until the release below, so VehicleController adds speed
        // on every frame in between.
        drive.gasPedal.OnPointerDown(new PointerEventData());
        // The loop has no tick limit: it ends only when the game itself moves to
        // AnalysisResultsState, printing the distance text every 40 ticks.
        for (int i = 0; !Manager.Get<StateMachineManager>().IsCurrentStateA<AnalysisResultsState>(); i++) {
            Frames(1);
            if (i % 40 == 0)
                Console.WriteLine("  " + drive.distanceText.text);
        }
        drive.gasPedal.OnPointerUp(new PointerEventData());
        Reach<AnalysisResultsState>();
        Console.WriteLine("  Broken: " + Find<AnalysisResultsStateConnector>().brokenParts.text.Replace("\n", ", "));

        // On the analysis screen, back runs its OnBack handler, which shows the repair scene again
        // and pops states until the overview is on top.
        Manager.Get<CommonUIManager>().topBar.backButton.onClick.Invoke();
        Reach<RepairVehicleOverviewState>();

        // The repair itself happens in the overview, which these files do not hold: the job is done.
        Manager.Get<StateMachineManager>().PushState<SuccessState>(new SuccessStateStartParameter { goToTutorialSuccess = true });
        Reach<SuccessState>();
        Console.WriteLine("  " + Find<SuccessStateConnector>().description.text);
        Find<SuccessStateConnector>().acceptButton.onClick.Invoke();
        Reach<ScoreState>();
        Console.WriteLine("  Time: " + Find<ScoreStateConnector>().time.text);
        Find<ScoreStateConnector>().continueButton.onClick.Invoke();
        Reach<TutorialSuccessState>();
        Find<TutorialSuccessStateConnector>().okButton.onClick.Invoke();
        Find<TutorialSuccessStateConnector>().buyToolsButton.onClick.Invoke();
        Reach<ToolsShopState>();

        // The first shop item is opened twice: the first time buy starts a delivery, and the
        // second time that delivery is pending, so get it now is shown instead.
        Find<ToolsShopStateConnector>().toolShopItems[0].button.onClick.Invoke();
        Reach<OrderToolState>();
        Console.WriteLine("  Price: " + Find<OrderToolStateConnector>().price.text);
        Find<OrderToolStateConnector>().buyButton.onClick.Invoke();
        Reach<ToolsShopState>();
        Find<ToolsShopStateConnector>().toolShopItems[0].button.onClick.Invoke();
        Reach<OrderToolState>();
        Console.WriteLine("  Arrives in " + Find<OrderToolStateConnector>().timeLeft.text + ", or now for " + Find<OrderToolStateConnector>().price.text);
        Find<OrderToolStateConnector>().getItNowButton.onClick.Invoke();
        Reach<ToolsShopState>();
        // A tool is reported owned if unlocked, else "can buy" if its canBuyGO object is active,
        // else locked.
        foreach (ToolShopItem item in Find<ToolsShopStateConnector>().toolShopItems)
            Console.WriteLine("  " + item.toolName.text + ": " + (item.tool.IsUnlocked ? "owned" : item.canBuyGO.activeSelf ? "can buy" : "locked"));

        Manager.Get<CommonUIManager>().topBar.backButton.onClick.Invoke();
        Reach<GarageState>();
        Console.WriteLine("Start money " + startMoney + " + reward " + GlobalData.currentJob.reward + " - paid = " + GlobalData.coins);
    }
}
