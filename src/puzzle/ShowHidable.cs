using UnityEngine;

namespace puzzle
{
    /// <summary>
    /// A panel that Show() activates; OnShowCompleted runs once it is shown.
    /// </summary>
    public class ShowHidable : MonoBehaviour
    {
        public void Show()
        {
            gameObject.SetActive(true);
            OnShowCompleted();
        }

        protected virtual void OnShowCompleted()
        {
        }
    }
}
