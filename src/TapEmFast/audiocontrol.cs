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
            // AudioListener.pause outlives the scene: a reloaded scene starts from it.
            isMuted = AudioListener.pause;
            toggle.SetIsOnWithoutNotify(isMuted);
        }

       
        /// <summary>
        /// Pauses or resumes all listener audio.
        /// </summary>
        public void toggleGameSound()
        {
           
                isMuted = !isMuted;
                AudioListener.pause = isMuted;
           
        }

    }
}
