/*
 * Holds the success screen's UI; its accept button calls whichever onAcceptButton is set when
 * clicked, so the state may assign it after Awake.
 */
using Common.Managers.States;
using Common.Managers.States.UI;
using System;
using UnityEngine.UI;
using UnityEngine;

namespace States
{
    public class SuccessStateConnector : UIConnector
    {
        #region Connector Properties

        public Image customerPhoto;

        public Text description;
        public Button acceptButton;

        public Action onAcceptButton;

        #endregion
            
        private void Awake()
        {

            acceptButton.onClick.AddListener(delegate {
                onAcceptButton();
            });
        }
    }
}
