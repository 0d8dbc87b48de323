/*
 * Writes this toggle's color into GameData.SelectedColor when the toggle is already on at enable
 * time or later switches on.
 */
using UnityEngine;
using UnityEngine.UI;
using Data = Ludo.Data;

public class CharacterColorToggle : MonoBehaviour
{
    public Data.Color characterColor; // 👈 Set in Inspector

    private Toggle _toggle;

    private void Awake()
    {
        _toggle = GetComponent<Toggle>();
    }


    /// <summary>
    /// OnEnable runs before Start on first activation, so a toggle that starts on records its color
    /// here before the listener exists.
    /// </summary>
    private void OnEnable()
    {
        if (_toggle.isOn)
        {
            GameData.SelectedColor = characterColor;
        }
    }

    private void Start()
    {
        _toggle.onValueChanged.AddListener(isOn =>
        {
            Common.AudioService.Singleton.Play(SoundType.ButtonClick, 0f);

            if (isOn)
            {
                GameData.SelectedColor = characterColor; // 👈 Store color
            }
        });
    }
}
