/*
 * Carries a job end time and a tutorial flag into a popup that shows the time passed since
 * GlobalData.currentJob.startTime over a background overlay. Its continue button either switches
 * the state machine to TutorialSuccessState or calls EndGameplay.GoBackToGarage.
 */
using Common.Managers;
using Common.Managers.States;
using Common.Managers.States.UI;
using Gameplay;

namespace States
{
    public class ScoreStateStartParameter : StartParameter
    {
        public float endTime;
        public bool goToTutorialSuccess;
    }

    /// <summary>
    /// Shows how long the job took; continue leads to the tutorial's success popup or back to the
    /// garage.
    /// </summary>
    public class ScoreState : BaseUIState<ScoreStateConnector>
    {
        protected override bool hasBackgroundOverlay { get { return true; } }

        private ScoreStateStartParameter startParameter;

        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            // The parameter must be a ScoreStateStartParameter; with any other type or none, the
            // cast gives null and the next line throws.
            startParameter = parameter as ScoreStateStartParameter;

            connector.time.text = Misc.TimeToString(startParameter.endTime - GlobalData.currentJob.startTime);
            connector.continueButton.onClick.AddListener(OnContinue);
        }

        private void OnContinue()
        {
            if (startParameter.goToTutorialSuccess)
                Manager.Get<StateMachineManager>().SetState<TutorialSuccessState>();
            else
                EndGameplay.GoBackToGarage(null);
        }
    }
}
