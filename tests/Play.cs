using UnityEngine;
using UnityEngine.SceneManagement;
using Common.Managers;
using Common.Managers.States;
using Gameplay;
using Mechanic;
using VehicleAssembly;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the engine would: MainScene loaded through the stand-in, frames by the host loop.
/// </summary>
static class Play
{
    public static StateMachineManager Machine { get { return Manager.Get<StateMachineManager>(); } }

    public static void Boot()
    {
        Host.Reset();
        MainScene.Register();
        SceneManager.LoadSceneAsync("MainScene", LoadSceneMode.Single);
        Frames(1);
    }

    public static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
            Host.Frame(deltaTime);
    }

    public static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    /// <summary>
    /// A click, then the frame that clears the screens it left.
    /// </summary>
    public static void Click(UnityEngine.UI.Button button)
    {
        button.onClick.Invoke();
        Frames(1);
    }

    public static void Is<T>() where T : State
    {
        Assert.True(Machine.IsCurrentStateA<T>(), typeof(T).Name + " is not on top");
    }

    /// <summary>
    /// Begins a job on a car with two broken parts.
    /// </summary>
    public static Vehicle Job()
    {
        Vehicle car = new GameObject("Customer car").AddComponent<Vehicle>();
        car.brokenParts = new[] { new VehiclePartData { partName = "Brakes" }, new VehiclePartData { partName = "Clutch" } };
        GlobalData.currentJob = new Job { reward = 300, time = 600, startTime = Time.time, customerPhoto = new Sprite(), colorVariation = new ColorVariation() };
        Machine.SetState<States.RepairVehicleOverviewState>();
        return car;
    }
}
