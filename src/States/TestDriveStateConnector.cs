/*
 * Holds the driving controls and the distance label. The label shows the rounded distance over the
 * target and is rewritten only when the distance has grown by more than one unit since the last
 * write.
 */
using Common.Managers.States.UI;
using UnityEngine.UI;
using UnityEngine;
using Common.GameUI;
using Common.Managers;

namespace States
{
    public class TestDriveStateConnector : UIConnector
    {
        

        #region ConnectorProperties
        public SimpleRepeatButton gasPedal;
        public SimpleRepeatButton brakePedal;

        public AnimatedRepeatButton steeringWheel;
        public Image steeringWheelImage;

        public Text distanceText;

        #endregion

        private float lastDistance;
        private float maxDistance;

        private void Awake()
        {
        }

        /// <summary>
        /// Sets the target that later labels show and writes 0 as the current distance.
        /// </summary>
        public void SetMaxDistance(float distance)
        {
            this.maxDistance = distance;
            SetDistanceText(0, maxDistance);
        }

        public void SetDistance(float distance)
        {
            //Update, just if min distance to update is greater than threshold
            if(distance - lastDistance > 1.0f)
            {
                SetDistanceText(distance, maxDistance);

                lastDistance = distance;
            }
        }

        private void SetDistanceText(float distance, float maxDistance)
        {
            string translation = Manager.Get<TranslationsManager>().GetText("testdrive.distance", "Distance")
                .FirstLetterUpper();

            // The distance is rounded, but the target is printed as the float's own text, so 50.5
            // shows as 50.5.
            distanceText.text = translation + " " + Mathf.RoundToInt(distance) + "/" + maxDistance;

        }
    }
}
