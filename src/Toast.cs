/*
 * Shows a message panel in an error or success color through a static Instance, then hides it
 * three seconds later.
 */
using UnityEngine;
using TMPro;

public class Toast : MonoBehaviour
{
    public static Toast Instance;

    public GameObject panel;
    public TextMeshProUGUI messageText;

    public Color errorColor;
    public Color successColor;

    void Awake()
    {
        Instance = this;
    }

    public void ShowError(string message)
    {
        Debug.LogError("Toast : ShowError ::::");
        panel.SetActive(true);
        messageText.color = errorColor;
        messageText.text = message;
        // Cancels any pending Hide so a new message gets its full three seconds instead of closing
        // on the earlier timer.
        CancelInvoke();
        Invoke(nameof(Hide), 3f);
    }

    public void ShowSuccess(string message)
    {
        Debug.LogError("Toast : ShowSuccess ::::");
        panel.SetActive(true);
        messageText.color = successColor;
        messageText.text = message;
        CancelInvoke();
        Invoke(nameof(Hide), 3f);
    }

    void Hide()
    {
        panel.SetActive(false);
    }
}
