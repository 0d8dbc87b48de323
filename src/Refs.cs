using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene objects the systems reach through the TeenPattiRefs component of the Ludo and ScoreGames
/// contexts.
/// </summary>
[System.Serializable]
public class Refs
{
    public List<Common.SoundClip> sounds;
    public AudioSource musicAudioSource;
    public AudioSource soundEffectAudioSource;
    public GameObject noInternetPanel;
    public Ludo.LudoCharacterData ludoCharacterData;
    public ColorCube.MenuSelect ColorCubeInterface;
}
