/*
 * Holds the template button that ChooseModeState clones once for each test world.
 */
using Common.Managers.States.UI;
using UnityEngine.UI;

namespace States
{
    public class ChooseModeStateConnector : UIConnector
    {
        #region Connector Properties

        public Button modeButton;

        #endregion
    }
}
