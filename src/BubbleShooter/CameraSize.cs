/*
 * Sets the attached camera's orthographic size once, in Awake, from the screen's height-to-width
 * ratio rounded to two decimals, and caps the frame rate at 60. In the scene named "map", the
 * rounded ratio is matched against a chain of fixed values, and each value has its own size. A
 * ratio not in the chain leaves the camera's existing size. Every other scene changes the size
 * only for ratios of 2 or more.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BubbleShooter
{
    public class CameraSize : MonoBehaviour
    {
        private void Awake()
        {
            {
                // The active scene is compared with the one looked up by name, so the map branch
                // runs only when "map" is the active scene.
                if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("map"))
                {
                    Application.targetFrameRate = 60;
                    float aspektn = (float)Screen.height / Screen.width;
                    // Rounding lets common resolutions land on the listed ratios: 1080x1920 gives
                    // 1920/1080 = 1.777..., which rounds to 1.78 and picks size 13.6.
                    aspektn = (float)Math.Round(aspektn, 2);

                    if (aspektn == 1.6f)
                    {
                        GetComponent<Camera>().orthographicSize = 12.23f;
                    }
                    else if (aspektn == 1.78f)
                    {
                        GetComponent<Camera>().orthographicSize = 13.6f;
                    }
                    else if (aspektn == 1.5f)
                    {
                        GetComponent<Camera>().orthographicSize = 11.46f;
                    }
                    else if (aspektn == 1.33f)
                    {
                        GetComponent<Camera>().orthographicSize = 10.16f;
                    }
                    else if (aspektn == 1.67f)
                    {
                        GetComponent<Camera>().orthographicSize = 12.68f;
                    }
                    else if (aspektn == 1.25f)
                    {
                        GetComponent<Camera>().orthographicSize = 9.50f;
                    }
                    else if (aspektn == 2.06f)
                    {
                        GetComponent<Camera>().orthographicSize = 15.7f;
                    }
                    else if (aspektn == 2.17f)
                    {
                        GetComponent<Camera>().orthographicSize = 16.45f;
                    }
                    else if (aspektn == 2.16f)
                    {
                        GetComponent<Camera>().orthographicSize = 16.45f;
                    }
                    else if (aspektn == 2.11f)
                    {
                        GetComponent<Camera>().orthographicSize = 16f;
                    }
                    else if (aspektn == 2.12f || aspektn == 2.13f)
                    {
                        // The chain is tested top to bottom and stops at the first match, so 2.12
                        // and 2.13 get 15.22 here before the broader 2.0 to 2.2 range further down
                        // can claim them.
                        GetComponent<Camera>().orthographicSize = 15.22f;
                    }
                    else if (aspektn == 2.09f)
                    {
                        GetComponent<Camera>().orthographicSize = 15.22f;
                    }
                    else if (aspektn == 1.98f || (aspektn >= 2f && aspektn <= 2.2f))
                    {
                        // Catches 1.98 and every ratio from 2.0 to 2.2 that no earlier exact value
                        // matched, for example 2.03 or 2.2.
                        GetComponent<Camera>().orthographicSize = 15f;
                    }
                    else if (aspektn == 2f || aspektn == 2.1f)
                    {
                        GetComponent<Camera>().orthographicSize = 15.22f;
                    }
                }
                else
                {
                    {
                        Application.targetFrameRate = 60;
                        float aspektn = (float)Screen.height / Screen.width;
                        aspektn = (float)Math.Round(aspektn, 2);
                        Debug.Log("aspect game =" + aspektn.ToString());
                        // Outside the map, only screens with a rounded ratio of 2 or more switch
                        // to size 8.5; narrower screens keep the camera's own size.
                        if (aspektn >= 2)
                        {
                            GetComponent<Camera>().orthographicSize = 8.50f;
                        }
                    }
                }
            }
        }
    }
}
