using Common.Managers.States;

namespace States
{
    /// <summary>
    /// The title screen.
    /// </summary>
    public class TitleState : State
    {
    }
}
