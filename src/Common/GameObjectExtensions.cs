/*
 * Sets the layer of a GameObject and, through recursion on each child, the layer of every object
 * below it in the hierarchy.
 */
using UnityEngine;

namespace Common
{
    public static class GameObjectExtensions
    {
        public static void SetLayerRecursively(this GameObject go, int layer)
        {
            go.layer = layer;
            for (int i = 0; i < go.transform.childCount; i++)
                go.transform.GetChild(i).gameObject.SetLayerRecursively(layer);
        }
    }
}
