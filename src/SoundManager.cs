using UnityEngine;

/// <summary>
/// Holds the game's sounds, plays the win sounds and applies the saved sound setting.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public SoundScript dushSound;
    public SoundScript drierSound;
    public SoundScript foarfeceSound;
    public SoundScript growerSound;
    public SoundScript ondulatorSound;
    public SoundScript placaSound;
    public SoundScript cameraClickSound;

    public SoundScript[] winSounds;

    public void PlayRandomWinSound()
    {
        winSounds[Random.Range(0, winSounds.Length)].PlaySound();
    }

    /// <summary>
    /// Every sound in the scene, hidden ones too, is muted while the saved setting is 0.
    /// </summary>
    public void DoVolumeChange()
    {
        float volume = 1.0f;

        if (MainManager.instance.saveManager.soundOn.GetValue() == 0)
        {
            volume = 0.0f;
        }

        SoundScript[] sounds = FindObjectsOfType<SoundScript>(true);
        for (int i = 0; i < sounds.Length; i++)
        {
            sounds[i].SetVolume(volume);
        }
    }
}
