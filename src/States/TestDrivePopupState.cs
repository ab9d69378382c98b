/*
 * Offers a paid vehicle analysis or a test drive. On start it reads the analysis price once and
 * puts it into the analysis button text in place of {0}. Analysis pays from coins, or when coins
 * are short shows an ad popup whose callback charges the price and opens the results. Test drive
 * either opens mode selection or loads the test world directly, depending on the connector's
 * setting, and back pops this popup.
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
using TouchControlsKit;
using Gameplay;

namespace States
{
    public class TestDrivePopupStateParameter : Common.Managers.States.StartParameter
    {
        public Vehicle vehicle;
    }

    public class TestDrivePopupState : GameplayState<TestDrivePopupStateConnector>
    {
        protected override bool hasBackground { get { return false; } }
        protected override bool hasBackgroundOverlay { get { return true; } }
        protected override TopBarController.TopBarMode topBarMode { get { return TopBarController.TopBarMode.All; } }
        protected override TopBarController.OnReturnTransition topBarOnReturnTransition
        {
            get
            {
                return OnBack;
            }
        }

        private TestDrivePopupStateParameter startParameter;

        private int analizePrice;

        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            startParameter = parameter as TestDrivePopupStateParameter;

            // Read once per start, so the price shown on the button and the price charged are the
            // same.
            analizePrice = Manager.Get<ModelManager>().pricing.AnalizePrice();

            connector.analysisButtonText.AddVisitor(
                (t)=>{
                    // With a price of 50, every {0} in the button text becomes 50.
                    return t.Replace("{0}", analizePrice.ToString());
                }
            );

            connector.onAnalysisButton = OnAnalysis;
            connector.onTestDriveButton = OnTestDrive;
        }

        private void OnAnalysis()
        {
            // Strictly less: coins equal to the price take the direct path below.
            if(GlobalData.coins < analizePrice)
            {
                Manager.Get<StateMachineManager>().PushState<WatchXAdsPopUpState>(
                    new WatchXAdsPopUpStateStartParameter()
                    {
                        behaviour = WatchAdsBehaviour.DEFAULT,
                        doAfterWatchedAd = delegate
                        {
                            // Pops the ad popup first, so the results are pushed above this popup.
                            Manager.Get<StateMachineManager>().PopState();

                            GlobalData.coins -= analizePrice;

                            Manager.Get<StateMachineManager>().PushState<AnalysisResultsState>(
                                new AnalysisResultsStateParameter() { vehicle = startParameter.vehicle }
                            );
                        }
                    }
                );
            }
            else
            {
                GlobalData.coins -= analizePrice;

                Manager.Get<StateMachineManager>().PushState<AnalysisResultsState>(
                    new AnalysisResultsStateParameter() { vehicle = startParameter.vehicle }
                );
            }
        }

        private void OnTestDrive()
        {
            // The connector's inspector setting decides which path the test drive button takes.
            if(connector.myTestDrive == TestDrivePopupStateConnector.TestDrive.multiple_test_drive)
            {
                Manager.Get<StateMachineManager>().PushState<ChooseModeState>(
                new ChooseModeStateParameter
                {
                    vehicle = startParameter.vehicle
                }
            );
            }
            else
            {
                // Loads through LoadAsync, which enters the loading state first, with the single
                // test world prefab from the game config.
                LoadAsync.get.Load<TestDriveState>
                (
                    new TestDriveStateParameter
                    {
                        vehicle = startParameter.vehicle,
                        testDriveSelected = GameConfig.instance.testWorldPrefab
                    }
                );
            }

        }

        private void OnBack()
        {
            Manager.Get<StateMachineManager>().PopState();
        }
    }
}
