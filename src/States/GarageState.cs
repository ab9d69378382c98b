using Common.Managers.States;

namespace States
{
    /// <summary>
    /// The garage, where jobs are taken and tools bought.
    /// </summary>
    public class GarageState : State
    {
    }
}
