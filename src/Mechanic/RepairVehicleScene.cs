using UnityEngine;
using Gameplay;

namespace Mechanic
{
    /// <summary>
    /// The repair view of the garage; hidden while a test drive runs.
    /// </summary>
    public class RepairVehicleScene : MonoBehaviour
    {
        private void Awake()
        {
            GlobalData.repairVehicleScene = this;
        }

        public void EnableAll(bool enable)
        {
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.SetActive(enable);
        }
    }
}
