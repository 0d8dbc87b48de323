/*
 * Lets the player click boxes in the cube game to flip each one between the cube's blue and a
 * translucent white. Start paints every child renderer blue and caches the shared click sound.
 * Update raycasts from the mouse on each left click while the game is not over. A blue box turns
 * white and its collider becomes a trigger, a white box turns blue and solid again, and every swap
 * bumps the persisted colorChange counter.
 */
using UnityEngine;

namespace ColorCube
{
    public class ColorSwap : MonoBehaviour
    {
        /// <summary>
        /// Both the initial paint and the toggle test below compare against this value, so they
        /// must stay the same colour.
        /// </summary>
        private Color color;
        private AudioSource changeSound;

        void Start()
        {
            color = new Color(0, 0.7f, 1, 1);
            changeSound = GameObject.Find("colorChangeSound").GetComponent<AudioSource>();

            foreach (Renderer rend in GetComponentsInChildren<Renderer>())
            {
                rend.material.SetColor("_Color", color);
            }
        }

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (!Contexts.sharedInstance.scoreGames.teenPattiRefs.value.ColorCubeInterface.isGameover)
                {
                    RaycastHit hit;
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.collider.tag.Equals("box"))
                        {
                            PlayerPrefs.SetInt("colorChange", PlayerPrefs.GetInt("colorChange") + 1);
                            changeSound.Play();
                            Renderer renderer = hit.collider.gameObject.GetComponent<Renderer>();
                            // Exact colour comparison: anything not equal to the blue, including
                            // the translucent white, falls to the else branch and becomes blue and
                            // solid.
                            if (renderer.material.GetColor("_Color").Equals(color))
                            {
                                hit.collider.isTrigger = true;
                                renderer.material.SetColor("_Color", new Color(1, 1, 1, 0.7f));
                            }
                            else
                            {
                                hit.collider.isTrigger = false;
                                renderer.material.SetColor("_Color", color);
                            }
                        }
                    }
                }
            }
        }
    }
}
