using UnityEngine;

namespace Common.Utils
{
    public static class RenderersBounds
    {
        /// <summary>
        /// The box around every renderer of the object and its children; with none, an empty box at
        /// the object's position.
        /// </summary>
        public static Bounds MaximumBounds(GameObject obj)
        {
            Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
            Bounds bounds = renderers.Length > 0 ? renderers[0].bounds : new Bounds(obj.transform.position, Vector3.zero);
            foreach (Renderer renderer in renderers)
                bounds.Encapsulate(renderer.bounds);
            return bounds;
        }
    }
}
