using System;
using UnityEngine;

namespace Mechanic
{
    /// <summary>
    /// A repair job; its time limit is in seconds, counted from startTime, the Time.time when it
    /// began.
    /// </summary>
    [Serializable]
    public class Job
    {
        public int reward;
        public Sprite customerPhoto;
        public ColorVariation colorVariation;
        public float time;
        public float startTime;
    }
}
