/*
 * Holds the popup's buttons, the analysis text and the test drive mode set in the inspector. Awake
 * wires each button to call its matching action as it stands at click time, so the state may
 * assign the actions after Awake.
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
    public class TestDrivePopupStateConnector : UIConnector
    {

        #region TestDrive

        /// <summary>
        /// multiple_test_drive makes the test drive button open mode selection; single_test_drive
        /// loads the test world directly.
        /// </summary>
        public enum TestDrive
        {
            single_test_drive,
            multiple_test_drive
        }

        #endregion

        #region Connector Properties

        public TranslateText analysisButtonText;
        public Button analysisButton;

        public Button testDriveButton;

        public Action onAnalysisButton;
        public Action onTestDriveButton;

        public TestDrive myTestDrive;

        #endregion

        private void Awake()
        {
            analysisButton.onClick.AddListener(delegate {
                onAnalysisButton();
            });

            testDriveButton.onClick.AddListener(delegate {
                onTestDriveButton();
            });
        }

    }
}
