using UnityEngine;

namespace Ludo
{
    /// <summary>
    /// One token of a seat; it remembers where it stood when the scene woke and can go back there.
    /// </summary>
    public class TokenView : MonoBehaviour
    {
        public CanvasGroup canvasGroup;
        public TokenAnimator animator;

        private Vector3 _originalPosition;

        private void Awake()
        {
            _originalPosition = transform.position;
        }

        public void SetOriginalPosition()
        {
            transform.position = _originalPosition;
        }
    }
}
