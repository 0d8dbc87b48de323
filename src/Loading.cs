/*
 * Shows or hides a loading panel with a message through a static Instance set in Awake, so the
 * last instance to wake replaces any earlier one.
 */
using UnityEngine;
using TMPro;

public class Loading : MonoBehaviour
{
    public static Loading Instance;
    
    public GameObject panel;
    public TextMeshProUGUI messageText;
    public TextMeshProUGUI versionText;

    void Awake()
    {
        Instance = this;
    }

    public void Show(string message)
    {
        Debug.Log("==> ==> ==> Loading Show...");
        panel.SetActive(true);
        messageText.text = message;
        versionText.text = "";
    }

    public void Hide()
    {
        panel.SetActive(false);
    }
}
