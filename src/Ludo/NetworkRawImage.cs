using UnityEngine;

namespace Ludo
{
    /// <summary>
    /// An image shown from a web address (a player's profile picture).
    /// </summary>
    public class NetworkRawImage : MonoBehaviour
    {
        public string ImageUrl { get; private set; }

        public void SetImageUrl(string url)
        {
            // Only the address is kept: nothing is downloaded or drawn here.
            ImageUrl = url;
        }
    }
}
