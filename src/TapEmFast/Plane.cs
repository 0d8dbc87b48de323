using UnityEngine;

namespace TapEmFast
{
    public class Plane : MonoBehaviour
    {
        public GameObject centre;
        public float speed;
        // Start is called before the first frame update
        void Start()
        {
            speed = 60f;
        }

        // Update is called once per frame
        void Update()
        {
            // Orbits the centre about the z-axis at speed degrees per second.
            transform.RotateAround(centre.transform.position, Vector3.forward, speed * Time.deltaTime);

        }
    }
}
