/*
 * Tracks a smoothed frames-per-second value, starting at 30, by moving the frame time a tenth of
 * the way toward each new frame's duration.
 */
using UnityEngine;
using Common;
using UnityEngine.UI;

public class AvgFPS : MonoBehaviourSingleton<AvgFPS>{
    private float deltaTime = 1f / 30;

    public float fps { get; private set; }
    

    void Awake(){
        fps = 30;
    }

    void Update(){
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        fps = 1.0f / deltaTime;
    }
}
