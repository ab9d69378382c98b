/*
 * Shows the job success screen. On start it sets gameplay time scale to 0, pays the current job's
 * reward, counts the job as done and clears the generated jobs, then fills in the customer photo
 * and a random success text. Accepting moves to the score state, passing the time this state began
 * and the tutorial flag from the start parameter.
 */
using Common.GameUI;
using Common.Managers;
using Common.Managers.States.UI;
using Common.Managers.States;
using UnityEngine;
using GameUI;
using Common;
using Mechanic;
using UnityEngine.UI;
using System;
using Common.Utils;
using Gameplay;

namespace States
{
    public class SuccessStateStartParameter : StartParameter
    {
        public bool goToTutorialSuccess;
    }

    public class SuccessState : BaseUIState<SuccessStateConnector>
    {
        protected override bool hasBackground { get { return false; } }
        protected override bool hasBackgroundOverlay { get { return true; } }
        protected override TopBarController.TopBarMode topBarMode { get { return TopBarController.TopBarMode.Coins; } }

        private SuccessStateStartParameter startParameter;
        private float endTime;

        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            // The cast gives null for any other parameter type, and OnAccept reads it, so callers
            // must pass a SuccessStateStartParameter.
            startParameter = parameter as SuccessStateStartParameter;
            // Taken at start so the score state gets the moment the job ended, not the moment
            // accept is pressed.
            endTime = Time.time;

            //Gameplay compute side effects
            TimeScaleHelper.value = 0;

            Job myJob = GlobalData.currentJob;
            GlobalData.coins += myJob.reward;
            GlobalData.jobsDone++;
            GlobalData.generatedJobs = null;


            //UI stuff
            connector.customerPhoto.sprite = myJob.customerPhoto;
            connector.customerPhoto.preserveAspect = true;
            connector.description.text = GameConfig.jobsConfig.jobSuccessTexts.Random();

            //Button config
            connector.onAcceptButton = OnAccept;
        }

        private void OnAccept()
        {
            Manager.Get<StateMachineManager>().SetState<ScoreState>(
                new ScoreStateStartParameter()
                {
                    endTime    = endTime,
                    goToTutorialSuccess = startParameter.goToTutorialSuccess
                }
);
        }
    }
}
