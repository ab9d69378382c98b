/*
 * Shows a platform's mesh only while this object is above a threshold height that Init computes
 * once from the platform, so Init must run before the first Update.
 */
using UnityEngine;
using Common.Utils;

public class DeactivatePlatformWhenUnderGround : MonoBehaviour
{
    MeshRenderer platformRenderer;
    float point;

    public void Init(GameObject platform)
    {
        platformRenderer = platform.GetComponent<MeshRenderer>();

        Bounds bounds = RenderersBounds.MaximumBounds(platform);
        
        // Threshold is the platform's y minus the midpoint of its bounds' bottom and centre; with
        // y 0, min -2 and centre 0 it is 1.
        point = platform.transform.position.y - ((bounds.min.y + bounds.center.y) / 2);
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.y > point)
        {
            platformRenderer.enabled = true;
        }else
        {
            platformRenderer.enabled = false;
        }
    }
}
