using UnityEngine;

namespace Common.Managers.States.UI
{
    /// <summary>
    /// The widgets of one UI state, instantiated from its prefab each time the state starts.
    /// </summary>
    public class UIConnector : MonoBehaviour
    {
    }
}
