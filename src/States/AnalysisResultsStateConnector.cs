/*
 * The analysis screen's one Text, which AnalysisResultsState fills with the broken part names, one
 * per line.
 */
using Common.Managers.States.UI;
using UnityEngine.UI;

namespace States
{
    public class AnalysisResultsStateConnector : UIConnector
    {
        #region Connector Properties

        public Text brokenParts;

        #endregion
    }
}
