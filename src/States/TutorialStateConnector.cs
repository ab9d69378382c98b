/*
 * Holds the tutorial popup's two buttons, their texts and the message text; the caller's delegates
 * do all the wiring.
 */
using Common.Managers.States.UI;
using UnityEngine.UI;
using UnityEngine;

namespace States
{
    public class TutorialStateConnector : UIConnector
    {
        #region Connector Properties

        public Button rightButton;
        public Button leftButton;

        public TranslateText rightButtonText;
        public TranslateText leftButtonText;

        public TranslateText message;
        #endregion

    }
}
