/*
 * Tests drive the game through the Play helpers, with frames advanced by the host loop. The first
 * resets the host, registers an empty scene and checks when LoadAsync runs its callbacks. The
 * second boots MainScene, starts a job and checks that too few coins route both purchases through
 * the ad popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GameUI;
using Gameplay;
using States;
using Xunit;
using static Play;

/// <summary>
/// The rules and branches that the jobs rest on, beyond what the job tests walk through.
/// </summary>
public class RuleTests
{
    [Fact]
    public void LoadAsyncRunsEachFormOnceWhenDoneAndANewLoadReplacesAPendingOne()
    {
        Host.Reset();
        SceneManager.Register("Empty", () => { });
        int[] runs = new int[4];
        LoadAsync.get.Load(SceneManager.LoadSceneAsync("Empty", LoadSceneMode.Additive), () => runs[0]++);
        Frames(2);
        LoadAsync.get.Load(() => runs[1]++);
        Frames(2);
        bool done = false;
        // This form waits until the predicate returns true, so one frame later runs[2] is still
        // zero.
        LoadAsync.get.Load(() => done, () => runs[2]++);
        Frames(1);
        Assert.Equal(new[] { 1, 1, 0, 0 }, runs);
        done = true;
        Frames(2);
        Assert.Equal(new[] { 1, 1, 1, 0 }, runs);

        LoadAsync.get.Load(() => false, () => runs[3]++);
        // This load replaces the pending one, whose predicate never turns true, so runs[3] ends at
        // 10 rather than 11.
        LoadAsync.get.Load(() => runs[3] += 10, SceneManager.LoadSceneAsync("Empty", LoadSceneMode.Additive));
        Frames(2);
        Assert.Equal(10, runs[3]);

        // A load started inside a callback still runs, bringing runs[3] from 10 to 11.
        LoadAsync.get.Load(() => true, () => LoadAsync.get.Load(() => true, () => runs[3]++));
        Frames(2);
        Assert.Equal(11, runs[3]);
    }

    [Fact]
    public void TooFewCoinsOfferAnAdThatPaysForTheAnalysisOrTheTool()
    {
        Boot();
        Mechanic.Vehicle car = Job();
        Machine.PushState<TestDrivePopupState>(new TestDrivePopupStateParameter { vehicle = car });
        GlobalData.coins = 100;
        Click(Find<TestDrivePopupStateConnector>().analysisButton);
        Is<WatchXAdsPopUpState>();
        Click(Find<WatchXAdsPopUpStateConnector>().watchButton);
        Is<AnalysisResultsState>();
        // The ad pays for the analysis, so the balance stays at 100.
        Assert.Equal(100, GlobalData.coins);
        Machine.PopState();
        Is<TestDrivePopupState>();

        GlobalData.coins = 0;
        Machine.PushState<OrderToolState>(new OrderToolStateStartParameter { tool = Mechanic.GameConfig.upgradesConfig.Tools[0] });
        Click(Find<OrderToolStateConnector>().buyButton);
        Is<WatchXAdsPopUpState>();
        Click(Find<WatchXAdsPopUpStateConnector>().watchButton);
        Is<OrderToolState>();
        Assert.Equal(600, GlobalData.coins);
        Assert.False(DeliveryData.HasDelivery(Mechanic.GameConfig.upgradesConfig.Tools[0].Key));
    }
}
