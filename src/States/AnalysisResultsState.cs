using System.Linq;
using Common.Managers;
using Common.Managers.States;
using Common.Managers.States.UI;
using GameUI;
using Mechanic;
using Gameplay;

namespace States
{
    public class AnalysisResultsStateParameter : StartParameter
    {
        public Vehicle vehicle;
    }

    /// <summary>
    /// Lists the vehicle's broken parts. Back leaves for the repair overview, as leaving the test
    /// drive does: a plain pop would return to a finished test drive.
    /// </summary>
    public class AnalysisResultsState : BaseUIState<AnalysisResultsStateConnector>
    {
        protected override bool hasBackgroundOverlay { get { return true; } }
        protected override TopBarController.TopBarMode topBarMode { get { return TopBarController.TopBarMode.Back; } }
        protected override TopBarController.OnReturnTransition topBarOnReturnTransition { get { return OnBack; } }

        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            Vehicle vehicle = ((AnalysisResultsStateParameter)parameter).vehicle;
            connector.brokenParts.text = string.Join("\n", vehicle.brokenParts.Select(p => p.partName));
        }

        private void OnBack()
        {
            GlobalData.repairVehicleScene.EnableAll(true);
            Manager.Get<StateMachineManager>().PopStatesUntil<RepairVehicleOverviewState>();
        }
    }
}
