/*
 * Shows a two-page tutorial completion screen that opens on the first page. OK switches to the
 * second page, and buy tools ends gameplay and then, in the garage, opens the tools shop.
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
    public class TutorialSuccessState : BaseUIState<TutorialSuccessStateConnector>
    {

        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            connector.firstPage.SetActive(true);
            connector.secondPage.SetActive(false);


            connector.onOkButton = OnNextPage;
            connector.onBuyToolsButton = OnBuyTools;
        }

        private void OnNextPage()
        {
            connector.firstPage.SetActive(false);
            connector.secondPage.SetActive(true);
        }

        private void OnBuyTools()
        {

            EndGameplay.GoBackToGarage(delegate
            {
                Manager.Get<StateMachineManager>().SetState<GarageState>();
                // Set first, then push, so the shop sits above the garage state.
                Manager.Get<StateMachineManager>().PushState<ToolsShopState>();
            });
        }

    }
}
