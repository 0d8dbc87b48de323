using UnityEngine;
using UnityEngine.UI;


namespace TapEmFast
{
    public class audiocontrol : MonoBehaviour
    {
        public bool isMuted;
        public Toggle toggle;

        void Start()
        {
           
        }

       
        /// <summary>
        /// Pauses or resumes all listener audio. The mute state starts unmuted on each load.
        /// </summary>
        public void toggleGameSound()
        {
           
                isMuted = !isMuted;
                AudioListener.pause = isMuted;
           
        }

    }
}
