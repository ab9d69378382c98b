/*
 * UIConnector fields for ScoreState: the elapsed-time text and the continue button.
 */
using Common.Managers.States.UI;
using UnityEngine.UI;

namespace States
{
    public class ScoreStateConnector : UIConnector
    {
        #region Connector Properties

        public Text time;
        public Button continueButton;

        #endregion
    }
}
