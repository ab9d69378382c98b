/*
 * Renders copies of given prefabs into separate 256x256 textures, each seen by its own camera that
 * is placed along the x axis beside the cameras already in use. CreateNewRenderingSet builds a
 * camera, a container in front of it, the texture and a centred copy of the prefab, then records
 * the set. Update polls each set's death condition every frame and destroys the texture and camera
 * of any set whose condition returns true. Placement reads only the taken areas of the sets still
 * alive, so space freed on the left can be used again.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;

public class CameraRendererSingleton : MonoBehaviourSingleton<CameraRendererSingleton> {
    public class RenderSet {
        public Camera cam;
        public RenderTexture renderedTexture;
        public GameObject container;
        public GameObject renderedObject;
        public Bounds takenArea;
        /// <summary>
        /// Polled once per frame by Update; returning true destroys this set's texture and camera.
        /// </summary>
        public CheckAction deathCondition;
    }

    public delegate bool CheckAction();

    private List<RenderSet> renderSets = new List<RenderSet>();

    /// <summary>
    /// Returns the texture the new copy renders into; it stays valid only until deathCondition
    /// first returns true.
    /// </summary>
    public RenderTexture CreateNewRenderingSet(GameObject obj, CheckAction deathCondition) {
        RenderSet set = new RenderSet();

        set.cam = InitCam();
        set.container = InitContainer(set.cam.transform);
        set.renderedTexture = InitRenderTexture(set.cam);
        set.renderedObject = InitRenderedObject(obj, set.container.transform);
        set.deathCondition = deathCondition;
        // Every set claims a 1x1x1 box, so cameras end up spaced one unit apart on x.
        set.takenArea = new Bounds(Vector3.zero, Vector3.one);

        // With no sets the camera goes to x = 0.5; with sets covering x 0 to 2 it goes to 2.5.
        set.cam.transform.position = new Vector3(FindFreePosition(set.takenArea), 0, 0);
        // Centring the box on the camera marks this slot as taken for later placements.
        set.takenArea.center = set.cam.transform.position;

        renderSets.Add(set);

        return set.renderedTexture;
    }

    Camera InitCam() {
        GameObject cameraObject = new GameObject("Camera");
        Camera cam = cameraObject.AddComponent<Camera>();
        cam.clearFlags = CameraClearFlags.Depth;
        // Only the Render layer is drawn, which is why InitRenderedObject moves the copy onto that
        // layer.
        cam.cullingMask = LayerMask.GetMask("Render");
        cam.nearClipPlane = 0.01f;
        cam.farClipPlane = 100f;
        cam.fieldOfView = 60;

        // The camera is parented to this singleton, and the container and rendered copy become the
        // camera's children in turn.
        cameraObject.transform.SetParent(transform, false);

        return cam;
    }

    GameObject InitContainer(Transform parent) {
        GameObject container = new GameObject("Container");
        container.transform.SetParent(parent, false);
        container.transform.localScale = Vector3.one;
        // A local z of 0.25 puts the container in front of the camera, past the 0.01 near clip
        // plane.
        container.transform.localPosition = new Vector3(0, 0, .25f);

        return container;
    }

    GameObject InitRenderedObject(GameObject prefab, Transform parent) {
        GameObject obj = GameObject.Instantiate(prefab, parent, false);
        // The layer is set on every child too, or parts of the copy would fall outside the
        // camera's culling mask.
        obj.SetLayerRecursively(LayerMask.NameToLayer("Render"));
        Bounds bounds = Common.Utils.RenderersBounds.MaximumBounds(obj);
        // Moving the copy by the negated bounds centre brings that centre onto the container's
        // origin, so the copy sits in the middle of the view.
        obj.transform.localPosition = -bounds.center;

        return obj;
    }

    RenderTexture InitRenderTexture(Camera cam) {
        // Assigns the camera's target and returns the same texture; a depth value of 0 gives it no
        // depth buffer.
        return cam.targetTexture = new RenderTexture(256, 256, 0);
    }

    private void Update() {
        int i = 0;
        // The index advances only when nothing is removed, because RemoveAt shifts the next set
        // into slot i.
        while(i < renderSets.Count) {
            if(renderSets[i].deathCondition()) {
                // The texture is destroyed explicitly because it is not part of the camera's
                // object hierarchy.
                Object.Destroy(renderSets[i].renderedTexture);
                renderSets[i].renderedTexture = null;
                // Destroying the camera object also removes the container and rendered copy
                // beneath it.
                Object.Destroy(renderSets[i].cam.gameObject);
                renderSets.RemoveAt(i);
            }else {
                i++;
            }
        }
    }

    /// <summary>
    /// Returns an x centre for a new box of the given width: to the left of all live sets when
    /// there is more room there than the width, otherwise just right of the rightmost set. Example:
    /// with one live set at min 2 and max 3, left 2 &gt; 1, so it returns 1.5; with sets covering 0
    /// to 2 it returns 2.5.
    /// </summary>
    float FindFreePosition(Bounds bounds) {
        float leftMostPosition = renderSets.Count == 0 ? 0 : float.MaxValue;
        float rightMostPosition = renderSets.Count == 0 ? 0 : float.MinValue;

        for(int i = 0; i < renderSets.Count; i++) {
            leftMostPosition = Mathf.Min(leftMostPosition, renderSets[i].takenArea.min.x);
            rightMostPosition = Mathf.Max(rightMostPosition, renderSets[i].takenArea.max.x);
        }

        // Strictly greater: with the leftmost edge at exactly 1, a 1-wide box goes to the right
        // end instead.
        if(leftMostPosition > bounds.size.x) {
            return leftMostPosition - bounds.extents.x;
        }

        return rightMostPosition + bounds.extents.x;
    }
}
