/*
 * Shows the order screen for the tool given in the start parameter. On start, DeliveryData decides
 * which button is shown: buy with the normal price, or, while a delivery is pending, get it now
 * with its price and the time left. Both buttons go through Pay, which takes the coins, runs the
 * order against DeliveryData and pops back to the state below. When the coins fall short, Pay
 * pushes the ad popup and leaves both coins and orders unchanged.
 */
using System;
using Common.Managers;
using Common.Managers.States;
using Common.Managers.States.UI;
using GameUI;
using Gameplay;

namespace States
{
    public class OrderToolStateStartParameter : StartParameter
    {
        public Tool tool;
    }

    /// <summary>
    /// Orders one tool: buy starts its delivery; while one is on the way, get it now hands it over
    /// at once for its own price.
    /// </summary>
    public class OrderToolState : BaseUIState<OrderToolStateConnector>
    {
        protected override bool hasBackgroundOverlay { get { return true; } }
        protected override TopBarController.TopBarMode topBarMode { get { return TopBarController.TopBarMode.BackAndCoins; } }

        private Tool tool;

        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            tool = ((OrderToolStateStartParameter)parameter).tool;
            // Both listeners are added below, but only the button activated by this value can be
            // clicked.
            bool onTheWay = DeliveryData.HasDelivery(tool.Key);

            connector.toolName.text = tool.ToolName;
            connector.buyButton.gameObject.SetActive(!onTheWay);
            connector.getItNowButton.gameObject.SetActive(onTheWay);

            if (onTheWay)
            {
                connector.price.text = tool.GetItNowPrice.ToString();
                // The time left is worked out once, on start; for example, a delivery 90 seconds
                // away shows "1:30".
                connector.timeLeft.text = Misc.TimeToString((float)(DeliveryData.GetNextDeliveryTime(tool.Key) - DateTime.Now).TotalSeconds);
            }
            else
            {
                connector.price.text = tool.Price.ToString();
            }

            connector.buyButton.onClick.AddListener(delegate {
                // The delivery is due DeliveryTime minutes from the moment of payment, for example
                // 30 minutes after a click at noon.
                Pay(tool.Price, delegate { DeliveryData.AddDelivery(tool.Key, DateTime.Now.AddMinutes(tool.DeliveryTime)); });
            });
            connector.getItNowButton.onClick.AddListener(delegate {
                // Only the next pending delivery of this tool is removed.
                Pay(tool.GetItNowPrice, delegate { DeliveryData.RemoveNextDelivery(tool.Key); });
            });
        }

        /// <summary>
        /// With too few coins, an ad is offered instead and nothing is ordered.
        /// </summary>
        private void Pay(int price, Action order)
        {
            // Having exactly the price is enough: 300 coins buy a 300 item and leave 0.
            if (GlobalData.coins < price)
            {
                Manager.Get<StateMachineManager>().PushState<WatchXAdsPopUpState>();
                return;
            }

            GlobalData.coins -= price;
            order();
            // The pop comes after the order, so the state below sees the new delivery when it
            // unfreezes.
            Manager.Get<StateMachineManager>().PopState();
        }
    }
}
