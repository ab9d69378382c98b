using Common.Managers.States;

namespace States
{
    /// <summary>
    /// The overview of the car under repair.
    /// </summary>
    public class RepairVehicleOverviewState : State
    {
    }
}
