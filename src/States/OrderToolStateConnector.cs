/*
 * Public widget fields for a UIConnector: texts for tool name, price and time left, plus buy and
 * get-it-now buttons.
 */
using Common.Managers.States.UI;
using UnityEngine.UI;

namespace States
{
    public class OrderToolStateConnector : UIConnector
    {
        #region Connector Properties

        public Text toolName;
        public Text price;
        public Text timeLeft;
        public Button buyButton;
        public Button getItNowButton;

        #endregion
    }
}
