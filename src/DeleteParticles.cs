/*
 * Destroys its own game object delay seconds after it starts.
 */
using UnityEngine;

public class DeleteParticles : MonoBehaviour
{
    public float delay = 1;

    void Start () {
        Destroy(gameObject, delay);
	}
}
