/*
 * Exposes the one watch button that WatchXAdsPopUpState hooks to its rewarded-ad handler.
 */
using Common.Managers.States.UI;
using UnityEngine.UI;

namespace States
{
    public class WatchXAdsPopUpStateConnector : UIConnector
    {
        #region Connector Properties

        public Button watchButton;

        #endregion
    }
}
