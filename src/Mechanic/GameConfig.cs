/*
 * Gives scene-wide configuration through the static instance set in Awake. The jobs and upgrades
 * configs are looked up among that object's children on every access, so nothing is cached.
 */
using UnityEngine;

namespace Mechanic
{
    public class GameConfig : MonoBehaviour
    {
        /// <summary>
        /// Null until some GameConfig has run Awake; reading jobsConfig or upgradesConfig before
        /// then fails on the null instance.
        /// </summary>
        public static GameConfig instance;

        public static JobsConfig jobsConfig
        {
            get { return instance.GetComponentInChildren<JobsConfig>(); }
        }

        public static UpgradesConfig upgradesConfig
        {
            get { return instance.GetComponentInChildren<UpgradesConfig>(); }
        }

        public GarageConfig[] garageDetails;

        public GameObject testWorldPrefab;

        /// <summary>
        /// The test worlds that ChooseModeState offers.
        /// </summary>
        public GameObject[] testWorlds;

        public GameObject[] vehicles;

        private void Awake()
        {
            instance = this;
        }
    }
}
