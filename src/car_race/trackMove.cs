/*
 * Scrolls the track texture vertically at speed units per second. After Stop, the speed eases from
 * its current value down to zero.
 */
using UnityEngine;

namespace car_race
{
    public class trackMove : MonoBehaviour
    {
        public float speed;
        Vector2 offset;
        bool decreasing;
        float initialSpeed;
        float stopTime;

        public float decreasingSpeed = 0.05f;

        public static trackMove Instance { get; private set; }
        void Start()
        {
            Instance = this;
        }

        // Update is called once per frame
        void Update()
        {
            if (decreasing)
            {
                // The SmoothStep input grows by decreasingSpeed per second; at 0.05 it reaches 1
                // after 20 seconds. At 10 seconds the input is 0.5, giving half the initial speed.
                speed = Mathf.SmoothStep(initialSpeed, 0, (Time.time - stopTime) * decreasingSpeed);
            }

            offset += new Vector2(0, Time.deltaTime * speed);
            // Material returns an instance copy, so only this renderer's offset changes.
            GetComponent<Renderer>().material.mainTextureOffset = offset;
        }

        public void Stop()
        {
            decreasing = true;

            initialSpeed = speed;
            stopTime = Time.time;
        }
    }
}
