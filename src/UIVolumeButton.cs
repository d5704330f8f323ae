/*
 * Toggles the persisted soundOn setting between 0 and 1, swaps the icon to match, and asks
 * soundManager to apply the change. Start reads the stored value so the icon is right when the
 * button appears, and any nonzero value counts as on.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIVolumeButton : MonoBehaviour
{
    public Image volumeIcon;
    public Sprite volumeOn;
    public Sprite volumeOff;

	// Use this for initialization
	void Start ()
    {
		if(MainManager.instance.saveManager.soundOn.GetValue() == 0)
        {
            volumeIcon.sprite = volumeOff;
        }
        else
        {
            volumeIcon.sprite = volumeOn;
        }
	}

    public void ChangeVolumeState()
    {
        // GetValue rereads PlayerPrefs, so the toggle starts from the stored value rather than a
        // cached one.
        if(MainManager.instance.saveManager.soundOn.GetValue() == 0)
        {
            MainManager.instance.saveManager.soundOn.SetValue(1);
            volumeIcon.sprite = volumeOn;

            MainManager.instance.soundManager.DoVolumeChange();
        }
        else
        {
            MainManager.instance.saveManager.soundOn.SetValue(0);
            volumeIcon.sprite = volumeOff;

            MainManager.instance.soundManager.DoVolumeChange();
        }
    }

	// Update is called once per frame
	void Update ()
    {
		
	}
}
