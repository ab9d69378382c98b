/*
 * Moves its object each frame from three inputs given to Initialize: gas raises speed, brake
 * lowers it to no less than zero, and the steering wheel turns the object about its vertical axis.
 * Initialize must run before the first Update, since Update reads all three inputs.
 */
using UnityEngine;
using Common.GameUI;

namespace Mechanic
{
    /// <summary>
    /// Drives the car in the test drive: gas speeds it up, brake slows it down, the wheel turns it.
    /// </summary>
    public class VehicleController : MonoBehaviour
    {
        public float acceleration = 10;
        public float braking = 20;
        public float turnSpeed = 90;

        private SteeringWheel180 wheel;
        private SimpleRepeatButton gas;
        private SimpleRepeatButton brake;
        private float speed;

        public void Initialize(SteeringWheel180 wheel, SimpleRepeatButton gas, SimpleRepeatButton brake)
        {
            this.wheel = wheel;
            this.gas = gas;
            this.brake = brake;
        }

        private void Update()
        {
            // Speed has no upper limit here; for example, holding gas for 2 seconds at
            // acceleration 10 reaches 20 units per second.
            if (gas.pressed)
                speed += acceleration * Time.deltaTime;
            if (brake.pressed)
                speed = Mathf.Max(0, speed - braking * Time.deltaTime);

            // A full steer of 1 turns the car 90 degrees per second. The turn is applied before
            // the move, so this frame's step follows the new heading.
            transform.localRotation = transform.localRotation * Quaternion.Euler(0, wheel.Steer() * turnSpeed * Time.deltaTime, 0);
            transform.position = transform.position + transform.forward * (speed * Time.deltaTime);
        }
    }
}
