/*
 * Shows the mode choice screen. For each entry in GameConfig.instance.testWorlds, it clones the
 * connector's modeButton under the same parent and shows the clone. Clicking a clone loads
 * TestDriveState through LoadAsync, passing the vehicle from the start parameter and that world.
 * With no test worlds, no buttons are added.
 */
using Common.Managers.States;
using Common.Managers.States.UI;
using UnityEngine;
using UnityEngine.UI;
using GameUI;
using Mechanic;

namespace States
{
    public class ChooseModeStateParameter : StartParameter
    {
        public Vehicle vehicle;
    }

    /// <summary>
    /// One button per test world, made from the connector's hidden template; a choice loads the
    /// test drive in that world.
    /// </summary>
    public class ChooseModeState : BaseUIState<ChooseModeStateConnector>
    {
        protected override bool hasBackgroundOverlay { get { return true; } }
        protected override TopBarController.TopBarMode topBarMode { get { return TopBarController.TopBarMode.Back; } }

        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            // A null parameter fails on reading vehicle, and a parameter of any other type fails
            // the cast.
            Vehicle vehicle = ((ChooseModeStateParameter)parameter).vehicle;

            foreach (GameObject world in GameConfig.instance.testWorlds)
            {
                // Putting clones under the template's parent lets that parent's layout place them,
                // while the template object itself is not activated here.
                Button button = Instantiate(connector.modeButton, connector.modeButton.transform.parent, false);
                button.gameObject.SetActive(true);
                // Each foreach iteration captures its own world, so every button loads the world
                // it was made for.
                button.onClick.AddListener(delegate {
                    LoadAsync.get.Load<TestDriveState>(new TestDriveStateParameter { vehicle = vehicle, testDriveSelected = world });
                });
            }
        }
    }
}
