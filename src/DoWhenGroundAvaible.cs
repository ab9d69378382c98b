using System;
using UnityEngine;

/// <summary>
/// Runs an action once, on the first frame that ground lies under the object.
/// </summary>
public class DoWhenGroundAvaible : MonoBehaviour
{
    private Action action;

    public static void Add(GameObject go, Action action)
    {
        go.AddComponent<DoWhenGroundAvaible>().action = action;
    }

    private void Update()
    {
        if (Physics.Raycast(transform.position, Vector3.down)) {
            action();
            Destroy(this);
        }
    }
}
