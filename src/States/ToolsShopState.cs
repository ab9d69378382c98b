/*
 * Lists the configured tools in order, marking each as owned, buyable or locked, and pushes the
 * order screen for a clicked tool. A tool is buyable when the tool before it is unlocked, or, for
 * the first tool, when it is not yet unlocked, so tools open one after another. The list is
 * rebuilt on start and again each time the state is unfrozen, and every update advances the
 * delivery data.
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
using Gameplay;

namespace States
{
    public class ToolsShopState : BaseUIState<ToolsShopStateConnector>
    {
        protected override bool hasBackground { get { return true; } }

        protected override TopBarController.TopBarMode topBarMode { get { return TopBarController.TopBarMode.BackAndCoins; } }

        protected override TopBarController.OnReturnTransition topBarOnReturnTransition
        {
            get
            {
                // Back pops this state and then sets the garage state.
                return delegate
                {
                    Manager.Get<StateMachineManager>().PopState();
                    Manager.Get<StateMachineManager>().SetState<GarageState>();
                };
            }
        }

        private Tool[] Tools { get { return GameConfig.upgradesConfig.Tools; } }


        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            connector.onToolClick = OnToolClick;

            UpdateList();
        }

        private void UpdateList()
        {
            connector.ClearList();

            // Example: with A unlocked and B and C locked, A shows owned, B can be bought and C
            // stays locked because B is not unlocked.
            for(int i = 0; i < Tools.Length; ++i)
            {
                Tool tool = Tools[i];

                bool canBuy = false;                

                if(i == 0 && !tool.IsUnlocked)
                {
                    canBuy = true;
                }

                else if(i != 0 && Tools[i - 1].IsUnlocked)
                {
                    canBuy = true;
                }

                // canBuy may be true for an owned tool; the connector shows owned first.
                connector.AddTool(tool, canBuy);
            }
        }

        public override void UpdateState()
        {
            base.UpdateState();

            // Delivery data advances every update while the shop is open.
            DeliveryData.Update();
        }

        public override void UnfreezeState()
        {
            base.UnfreezeState();

            // Rebuilt on return so tool states reflect any change made by the screen above.
            UpdateList();
        }

        private void OnToolClick(Tool tool)
        {
            Manager.Get<StateMachineManager>().PushState<OrderToolState>(
                new OrderToolStateStartParameter()
                {
                    tool = tool
                }
            );
        }
    }
}
