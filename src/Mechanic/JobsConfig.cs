/*
 * Holds the job success texts, reached through GameConfig.jobsConfig.
 */
using UnityEngine;

namespace Mechanic
{
    public class JobsConfig : MonoBehaviour
    {
        public string[] jobSuccessTexts;
    }
}
