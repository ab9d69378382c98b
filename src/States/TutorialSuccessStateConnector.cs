/*
 * Holds the two pages and buttons. Awake wires OK and buy tools to call the state's actions at
 * click time, so the actions must be assigned before the first click.
 */
using Common.Managers.States.UI;
using System;
using UnityEngine.UI;
using UnityEngine;

namespace States
{
    public class TutorialSuccessStateConnector : UIConnector
    {
        #region Connector Properties

        public GameObject firstPage;
        public GameObject secondPage;

        public Button okButton;
        public Button buyToolsButton;

        public Action onOkButton;
        public Action onBuyToolsButton;
        #endregion

        private void Awake()
        {
            okButton.onClick.AddListener(delegate {
                onOkButton();
            });

            buyToolsButton.onClick.AddListener(delegate {
                onBuyToolsButton();
            });

        }

    }
}
