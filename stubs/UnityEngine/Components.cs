// Stand-in for the Unity engine components and assets the game uses (cameras, renderers, physics,
// audio); Unity is not on these machines. Nothing is drawn or played.
using System;

namespace UnityEngine
{
    public enum CameraClearFlags { Depth }

    public sealed class Camera : Behaviour
    {
        public CameraClearFlags clearFlags;
        public int cullingMask;
        public float nearClipPlane, farClipPlane, fieldOfView;
        public RenderTexture targetTexture;
    }

    public class RenderTexture : Object
    {
        public int width, height, depth;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
    }

    public sealed class Sprite : Object { }

    public sealed class AudioClip : Object { }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared;

        /// <summary>
        /// The renderer's own material, made on first use.
        /// </summary>
        public Material material { get { return shared ?? (shared = new Material()); } }

        /// <summary>
        /// Unity takes bounds from the rendered mesh; this stub centres them on the position and
        /// sizes them by localScale, ignoring rotation and parent scale.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
    }

    public class MeshRenderer : Renderer { }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal bool Hit(Vector3 origin, Vector3 direction)
        {
            Vector3 c = transform.position + center;
            Vector3 s = transform.localScale;
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++) {
                float half = size[i] * s[i] / 2;
                if (direction[i] == 0) {
                    if (Math.Abs(origin[i] - c[i]) > half)
                        return false;
                    continue;
                }
                float t1 = (c[i] - half - origin[i]) / direction[i], t2 = (c[i] + half - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the axis-aligned box of any active collider along the ray.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction)
        {
            // Unlike Unity's Raycast, which tests every collider shape with its rotation, this
            // stub checks only enabled BoxColliders as axis-aligned boxes, with no distance limit.
            foreach (BoxCollider b in Object.FindObjectsOfType<BoxCollider>())
                if (b.enabled && b.Hit(origin, direction))
                    return true;
            return false;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
