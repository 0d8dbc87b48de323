/*
 * Opens the URL field with the system handler when OpenLinks is called.
 */
using UnityEngine;

namespace TapEmFast
{
    public class OpenLink : MonoBehaviour
    {
        public string URL;
        public void OpenLinks()
        {
            Application.OpenURL(URL);
        }
    }
}
